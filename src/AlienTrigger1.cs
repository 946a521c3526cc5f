/*
 * Counts each left-button release while this collider overlaps a same-named one, storing the count
 * in oneAlienValue and GameValueAlien[0], and destroys both parents when the count hits exactly 2.
 */
using UnityEngine;

public class AlienTrigger1 : MonoBehaviour
{

	GameManager gm;

	void Start ()
	{
		gm = FindObjectOfType(typeof(GameManager)) as GameManager;
	}

	void OnTriggerStay (Collider other)
	{
		if (Input.GetMouseButtonUp (0) && other.gameObject.name == gameObject.name) {
				
			gm.GameValueAlien [0] = PlayerPrefs.GetInt ("oneAlienValue") + 1;
			PlayerPrefs.SetInt ("oneAlienValue", gm.GameValueAlien [0]);



			if (PlayerPrefs.GetInt ("oneAlienValue") == 2) {
			
				Destroy (transform.parent.gameObject);
				Destroy (other.transform.parent.gameObject);
				// Destroy is deferred to the end of the frame, so this position is still readable.
				gm.vectorBoxPosition = other.gameObject.transform.localPosition;
			
				}
		}


	}

	void OnTriggerExit (Collider other)
	{
		gm.commonSharpsResetValues ();
	}
}
