/*
 * Wanders the object inside local bounds: it moves by a random per-frame step, turns back with a
 * new step when it crosses an edge, and re-rolls the step every so often away from the last wall
 * touched, turning to match each new step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Box : MonoBehaviour {
	
	/// <summary>
	/// Per-frame displacement, not scaled by time; the signs give the heading.
	/// </summary>
	private float x;
	private float y;
	private float tiempo;
	private float angulo;

	public float velocidadxMax = 0.25f;
	public float velocidadyMax = 0.75f;
	public float xMax = 320;
	public float yMax = 318;
	public float xMin = -320;
	public float yMin = -220;

	/// <summary>
	/// Last wall hit on each axis; keeps re-rolled steps heading away from it.
	/// </summary>
	private bool yMaxBool;
	private bool yMinBool;
	private bool xMaxBool;
	private bool xMinBool;
	// Use this for initialization
	void Start () {
		x = Random.Range(0, velocidadxMax);
		y = Random.Range(0, velocidadyMax);

		// Example: x=0.1, y=0.5 gives atan2 of about 11.3 degrees, so angulo is about 101.3.
		angulo = Mathf.Atan2(x, y)*Mathf.Rad2Deg + 90;

		transform.localRotation = Quaternion.Euler(0, 0, angulo);

		// Adds one to tiempo each second after a one-second delay; every direction change zeroes
		// it.
		InvokeRepeating("movement",1,1);

		yMaxBool = true;
		// With these set, the first re-roll before any wall hit makes both steps negative.
		xMaxBool = true;
	}


	void movement(){
		tiempo++;

	}
	// Update is called once per frame
	void Update () {

		if(transform.localPosition.x > xMax){
			x = Random.Range(-velocidadxMax, 0);
			angulo = Mathf.Atan2(x, y)*Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler(0, 0, angulo);
			tiempo = 0;

			xMaxBool = true;
			xMinBool = false;

		}
		if(transform.localPosition.x < xMin){
			x = Random.Range(0, velocidadxMax);
			angulo = Mathf.Atan2(x, y)*Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler(0, 0, angulo);
			tiempo =0;

			xMaxBool = false;
			xMinBool = true;

		}
		if(transform.localPosition.y > yMax){
			y = Random.Range(-velocidadyMax, 0);
			angulo = Mathf.Atan2(x, y)*Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler(0, 0, angulo);
			tiempo = 0;

			yMaxBool = true;
			yMinBool = false;
		}
		if(transform.localPosition.y < yMin){
			y = Random.Range(0, velocidadyMax);
			angulo = Mathf.Atan2(x, y)*Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler(0, 0, angulo);
			tiempo = 0;

			yMaxBool = false;
			yMinBool = true;
		}

		// tiempo passes 1 only on the second tick after a reset, between one and two seconds
		// later.
		if(tiempo > 1){
			if(xMaxBool){
				x = Random.Range(0, -velocidadxMax);
			}
			if(xMinBool){
				x = Random.Range(0, velocidadxMax);
			}
			if(yMaxBool){
				y = Random.Range(0, -velocidadyMax);
			}
			if(yMinBool){
				y = Random.Range(0, velocidadyMax);
			}
			angulo = Mathf.Atan2(x, y)*Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler(0, 0, angulo);
			tiempo = 0;
		}
		transform.localPosition = new Vector3(transform.localPosition.x + x, transform.localPosition.y + y, transform.localPosition.z);
	}
}
