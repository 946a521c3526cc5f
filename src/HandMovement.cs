using UnityEngine;

/// <summary>
/// The tutorial hand's motion: it moves up and down a little about where it was placed.
/// </summary>
public class HandMovement : MonoBehaviour {

	private Vector3 start;
	private float speed = 40f;

	void Start () {
		start = transform.localPosition;
	}

	void Update () {
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y + speed * Time.deltaTime, transform.localPosition.z);
		// More than 10 units from where it was placed, the hand turns back.
		if (transform.localPosition.y > start.y + 10 || transform.localPosition.y < start.y - 10) {
			speed = -speed;
		}
	}
}
