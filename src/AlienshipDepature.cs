/*
 * Plays an audio clip once, then slides right each frame until local x reaches 650.
 */
using UnityEngine;

public class AlienshipDepature : MonoBehaviour {

	private GameManager gm;
	void Start(){
		gm = (GameManager)FindObjectOfType(typeof(GameManager));
		gm.audio.PlayOneShot(gm.IngameAudios[3]);
	}

	void Update () {

		if(gameObject.transform.localPosition.x < 650){
			transform.Translate(Vector3.right * Time.deltaTime);
		}
		else{
			// Removing only this component stops the motion but keeps the object.
			Destroy(gameObject.GetComponent<AlienshipDepature>());
		}
	}
}
