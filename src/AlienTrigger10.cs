/*
 * Persists a merge count under tenAlienValue, mirrored in GameValueAlien[9], raised on a mouse
 * release over a same-named collider.
 */
using UnityEngine;

public class AlienTrigger10 : MonoBehaviour
{

	GameManager gm;
	
	void Start ()
	{
		gm = FindObjectOfType(typeof(GameManager)) as GameManager;
	}
	
	void OnTriggerStay (Collider other)
	{
		if (Input.GetMouseButtonUp (0) && other.gameObject.name == gameObject.name) {
			
			gm.GameValueAlien [9] = PlayerPrefs.GetInt ("tenAlienValue") + 1;
			PlayerPrefs.SetInt ("tenAlienValue", gm.GameValueAlien [9]);
			
			
			
			// Exact test: once past 2 the pair is never destroyed; at 2 both parents go and the
			// other's position is recorded.
			if (PlayerPrefs.GetInt ("tenAlienValue") == 2) {
			
				Destroy (transform.parent.gameObject);
				Destroy (other.transform.parent.gameObject);
				gm.vectorBoxPosition = other.gameObject.transform.localPosition;
			
			}
		}
		
		
	}
	
	void OnTriggerExit (Collider other)
	{
		gm.commonSharpsResetValues ();
	}
}
