/*
 * Drops rubies from an alien on a one-second clock and on clicks. pooptime, scheduled every second
 * from Start, shows poop and coin 0 at tick 10 for +10 rubies and poop and coin 1 at tick 20 for
 * +100, then wraps at tick 21, giving a 21-second cycle. While another listed screen is visible it
 * cancels itself and clears temp; Update reschedules it when bgAlien2Screen shows again.
 */
using UnityEngine;
using System.Collections;

public class AlienPoop9 : MonoBehaviour
{

	GameManager gm;
	public GameObject[] poop,coins;
	/// <summary>
	/// Counts pooptime calls within one cycle; clicks also read it to pick which poop to drop.
	/// </summary>
	int timer;
	public GameObject shark,sharkparent;
	double temptime;
	bool temp;
	void Start ()
	{
		gm = FindObjectOfType(typeof(GameManager)) as GameManager;
		InvokeRepeating ("pooptime", 1, 1);
		temp=true;
	}

	void pooptime ()
	{
		timer += 1;
		// Example: starting from 0, the tenth call makes timer 10 and lands here.
		if (timer >= 10 && timer < 11) {
			poop1 ();
			shark.transform.localScale=new Vector3(1f,0.8f,1);
			// Without bgAlien2Screen active, no restoring coroutine starts here.
			if(gm.bgAlien2Screen.activeSelf)
				StartCoroutine(poopeffecrShark(0.2f));
			else
				StopCoroutine("poopeffecrShark");
			
			temptime = 10 + double.Parse (PlayerPrefs.GetString ("gameRubies"));
			PlayerPrefs.SetString ("gameRubies", temptime.ToString ());
			gm.gameRubiesLabel.text = gm.Calculations (PlayerPrefs.GetString ("gameRubies"));

		} else if (timer >= 20 && timer < 21) {
			poop2 ();
			shark.transform.localScale=new Vector3(1f,0.8f,1);
			if(gm.bgAlien2Screen.activeSelf)
				StartCoroutine(poopeffecrShark(0.2f));
			else
				StopCoroutine("poopeffecrShark");
			
			// Example: "2500" plus 100 is saved as "2600"; a value that is not numeric makes
			// double.Parse throw.
			temptime = 100 + double.Parse (PlayerPrefs.GetString ("gameRubies"));
			PlayerPrefs.SetString ("gameRubies", temptime.ToString ());
			gm.gameRubiesLabel.text = gm.Calculations (PlayerPrefs.GetString ("gameRubies"));


		} else if (timer >= 21) {
			timer = 0;
		}

		// Leaving for any listed screen stops the drops and zeroes timer, so a restart waits ten
		// seconds for the first one.
		if(gm.bg2Screen.activeSelf||gm.bg3Screen.activeSelf||gm.bg4Screen.activeSelf||gm.titansScreen.activeSelf||gm.bg1Screen.activeSelf||gm.bgAlien1Screen.activeSelf){
			temp=false;
			CancelInvoke("pooptime");
			timer=0;
			shark.transform.localScale=new Vector3(1,1,1);
		}
	}

	void poop1 ()
	{
		poop [0].SetActive (true);
		coins [0].SetActive (true);
		// An x of exactly 1 places the poop at -70 x and -15 y from the parent; any other x
		// mirrors it to +70.
		if (sharkparent.transform.localScale.x == 1) {
			poop [0].transform.localScale = new Vector3 (1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x + -70, sharkparent.transform.localPosition.y + -15, 0);
		} else {
			poop [0].transform.localScale = new Vector3 (-1f, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x + 70, sharkparent.transform.localPosition.y + -15, 0);
		}
		coins [0].transform.localScale = new Vector3 (1, 1, 1);
	}

	void poop2 ()
	{
		poop [1].SetActive (true);
		coins [1].SetActive (true);
		if (sharkparent.transform.localScale.x == 1) {
			poop [1].transform.localScale = new Vector3 (1, 1, 1);
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x + -70, sharkparent.transform.localPosition.y + -15, 0);
		} else {
			poop [1].transform.localScale = new Vector3 (-1f, 1, 1);
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x + 70, sharkparent.transform.localPosition.y + -15, 0);
		}
		coins [1].transform.localScale = new Vector3 (1, 1, 1);
	}

	public void sharkAlienClick ()
	{
		// The windows skip timer 10, so a click at that moment does nothing.
		if (timer >= 0 && timer < 10) {
			poop1 ();
			shark.transform.localScale=new Vector3(1f,0.8f,1);
			StartCoroutine(poopeffecrShark(0.2f));
			
			temptime = 10 + double.Parse (PlayerPrefs.GetString ("gameRubies"));
			PlayerPrefs.SetString ("gameRubies", temptime.ToString ());
			gm.gameRubiesLabel.text = gm.Calculations (PlayerPrefs.GetString ("gameRubies"));


		} else if (timer >= 11 && timer < 21) {
			poop2 ();
			shark.transform.localScale=new Vector3(1f,0.8f,1);
			StartCoroutine(poopeffecrShark(0.2f));

			temptime = 100 + double.Parse (PlayerPrefs.GetString ("gameRubies"));
			PlayerPrefs.SetString ("gameRubies", temptime.ToString ());
			gm.gameRubiesLabel.text = gm.Calculations (PlayerPrefs.GetString ("gameRubies"));
		}
	}

	IEnumerator poopeffecrShark(float waitTime){
		yield return new WaitForSeconds(waitTime);
		shark.transform.localScale=new Vector3(1,1,1);
	}

	void Update(){
		// Checks temp so the repeating invoke is scheduled once, not on every frame the screen is
		// active.
		if(gm.bgAlien2Screen.activeSelf&&!temp){
			InvokeRepeating ("pooptime", 1, 1);
			temp=true;
		}
	}

}
