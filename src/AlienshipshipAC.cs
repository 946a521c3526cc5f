/*
 * Handles a yes/no popup for removing an alien in exchange for a ship. Releasing the mouse over a
 * collider tagged alineFinal freezes that alien, keeps it in me and opens the popup; onlyonce
 * blocks reopening until yesClick or noClick answers. Yes removes the alien, pays 30 diamonds,
 * lowers the alien counts and the per-minute rate, and spawns the ship; No returns the alien to
 * its local origin and resumes its movement.
 */
using UnityEngine;
using System.Collections;

public class AlienshipshipAC : MonoBehaviour
{

	GameManager gm;
	GameObject me;
	bool onlyonce;
	public GameObject alienshipobject,myobject;

	void Start ()
	{
		gm = FindObjectOfType(typeof(GameManager)) as GameManager;
	}

	void OnTriggerStay (Collider other)
	{
		if (Input.GetMouseButtonUp (0) && other.gameObject.tag == "alineFinal"&&!onlyonce) {
			gm.alienPopupyesNo.SetActive (true);
			// me must be set before yesClick or noClick runs, since both dereference it.
			me = other.gameObject;
			other.gameObject.GetComponent<Alien12Movement> ().enabled = false;
			onlyonce=true;
		}
	}

	public void yesClick ()
	{
		Destroy (me.gameObject.GetComponent<Alien12Movement> ());
		me.gameObject.AddComponent<TweenScale> ();
		me.gameObject.GetComponent<TweenScale> ().from = new Vector3 (1f, 1f, 1f);
		me.gameObject.GetComponent<TweenScale> ().to = new Vector3 (0f, 0f, 0f);

		PlayerPrefs.SetInt ("aliencount1", PlayerPrefs.GetInt ("aliencount1") - 1);
		PlayerPrefs.SetInt ("alien12", PlayerPrefs.GetInt ("alien12") - 1);
		double num = double.Parse (PlayerPrefs.GetString ("gameDaimond")) + 30;
		PlayerPrefs.SetString ("gameDaimond", num.ToString ());
		gm.gameDiamondLabel.text = gm.Calculations (PlayerPrefs.GetString ("gameDaimond"));
		// The parent is destroyed two seconds later, after alienshipeffect has restored the
		// animations at one second.
		Destroy (me.transform.parent.gameObject, 2);

		gm.alienAnimOneAlien.SetActive (false);
		gm.alienAnimTwoAlien.SetActive (true);
		gm.alienAnimTwoAlien.GetComponent<UI2DSpriteAnimation> ().Play ();
		StartCoroutine (alienshipeffect (1f));
		
		// Spawned at this object's world position, then parented and zeroed so it sits at
		// myobject's local origin.
		GameObject newGO = (GameObject)Instantiate (alienshipobject, transform.position, Quaternion.identity);
		newGO.transform.parent = myobject.transform;
		newGO.transform.localScale = new Vector3 (1, 1, 1);
		newGO.transform.localPosition = new Vector3 (0, 0, 0);
		gm.alienshipEffectAlien = true;
		gm.alienAcquirSharkAlien = true;
		gm.alienPopupyesNo.SetActive (false);
		
		int k = 11;
		// The key is built as "alienBenifit11". Example: a rate of "500" minus a benefit of "50"
		// stores "450".
		double num1 = double.Parse (PlayerPrefs.GetString ("gameRubiesPerSecondValue")) - double.Parse (PlayerPrefs.GetString ("alienBenifit" + k));
		PlayerPrefs.SetString ("gameRubiesPerSecondValue", num1.ToString ());
		
		gm.gameRubiesPerSecondLabel.text = gm.Calculations (PlayerPrefs.GetString ("gameRubiesPerSecondValue")) + " Emeralds/Min";
		PlayerPrefs.SetInt ("UFOlogist", PlayerPrefs.GetInt ("UFOlogist") + 1);
		// Cleared so a later release can open the popup again.
		onlyonce=false;
	}

	public void noClick ()
	{
		gm.alienPopupyesNo.SetActive (false);
		me.gameObject.transform.localPosition=new Vector3(0,0,0);
		me.gameObject.GetComponent<Alien12Movement> ().enabled = true;
		onlyonce=false;
	}

	void OnTriggerExit (Collider other)
	{
		gm.commonSharpsResetValues ();
	}

	IEnumerator alienshipeffect(float waitTime){
		yield return new WaitForSeconds(waitTime);
		gm.alienAnimOneAlien.SetActive (true);
		gm.alienAnimTwoAlien.SetActive (false);
	}
}
