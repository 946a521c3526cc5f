using UnityEngine;

/// <summary>
/// Floating label with no bonus handling that lasts three ticks before it is destroyed.
/// </summary>
public class coinDestroyEmrland : MonoBehaviour {

	private int timer;

	// Use this for initialization
	void Start () {
		InvokeRepeating ("timerFun", 1.0f, 1.0f);
	}

	private void timerFun(){
		timer+=1;
		// The first tick comes at 1 s, so the third, at 3 s, is the one that destroys it.
		if (timer > 2) {
			Destroy (this.gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		this.transform.Translate (Vector3.up * Time.deltaTime * 0.25f);
	}
}
