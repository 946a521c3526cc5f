/*
 * On mouse release with a same-named collider inside, bumps saved counter slot 7; at two, both
 * parents are removed and the collider's local position is recorded.
 */
using UnityEngine;

public class AlienTrigger8 : MonoBehaviour {
	GameManager gm;

	void Start(){
		gm = (GameManager)FindObjectOfType(typeof(GameManager));
	}
	
	void OnTriggerStay(Collider other){
		if(Input.GetMouseButtonUp(0)){
			
			if(other.gameObject.name == this.gameObject.name){
				
				// A missing key reads as 0, so the first match saves 1 and the second saves 2.
				gm.GameValueAlien[7] = PlayerPrefs.GetInt("eightAlienValue") + 1;
				PlayerPrefs.SetInt("eightAlienValue", gm.GameValueAlien[7]);
				
				if(PlayerPrefs.GetInt("eightAlienValue") == 2){
					Destroy(transform.parent.gameObject);
					Destroy(other.transform.parent.gameObject);
					gm.vectorBoxPosition = other.gameObject.transform.localPosition;
				}
				
			}
			
		}
	}
	
	void OnTriggerExit(Collider other){
		gm.commonSharpsResetValues();
	}
}
