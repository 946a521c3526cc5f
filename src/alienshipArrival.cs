/*
 * Plays an audio clip, then slides left each frame until local x reaches -250, where it removes
 * this component and shows gm.alienShipBubble.
 */
using UnityEngine;

public class alienshipArrival : MonoBehaviour {

	private GameManager gm;
	void Start(){
		gm = (GameManager)FindObjectOfType(typeof(GameManager));
		gm.audio.PlayOneShot(gm.IngameAudios[2]);
	}
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.localPosition.x > -250){
			transform.Translate(Vector3.left * Time.deltaTime);
		}
		else{
			Destroy(gameObject.GetComponent<alienshipArrival>());
			gm.alienShipBubble.SetActive(true);
		}
	}
}
