/*
 * Drifting box that wanders inside a rectangle for a moment, hatches one creature through the
 * scene's GameManager, and then removes itself. Start picks a random per-frame step and turns the
 * sprite to face it. It also starts a one-second tick for Update's steering, runs the hatch
 * coroutine at 0.2 s and destroys the object at 0.3 s. The coroutine reads the saved egg quality
 * and rolls a creature index. It asks GameManager to spawn that creature at the box's position,
 * then updates the saved creature count, the saved income string and the manager's income label.
 * Update flips the step on an axis whenever the box crosses one of its bounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxAlien : MonoBehaviour {

	/// <summary>
	/// Horizontal step added to localPosition every frame; its sign sets the direction, and it is
	/// rerolled on wall hits and on each steering reroll.
	/// </summary>
	private float x;
	/// <summary>
	/// Vertical step, handled the same way as x with its own bounds and flags.
	/// </summary>
	private float y;
	/// <summary>
	/// Count of one-second ticks from movement since the last wall hit or reroll; Update rerolls
	/// the direction once it exceeds 1.
	/// </summary>
	private float tiempo;
	/// <summary>
	/// Sprite rotation in degrees, always derived from the current steps as Atan2(x, y) plus 90.
	/// </summary>
	private float angulo;
	/// <summary>
	/// The y-axis flag pair records which wall was hit last on that axis, and the steering reroll
	/// uses it to choose the sign of the next step.
	/// </summary>
	private bool yMaxBool;
	private bool yMinBool;
	/// <summary>
	/// The x-axis flag pair works the same way for the left and right bounds.
	/// </summary>
	private bool xMaxBool;
	private bool xMinBool;
	/// <summary>
	/// Found in Start and used without a null check by the hatch coroutine.
	/// </summary>
	private GameManager gm;

	/// <summary>
	/// Largest step per frame on each axis, in local units; the sign of a rerolled step comes from
	/// the wall flags, not from these values.
	/// </summary>
	public float velocidadxMax = 0.25f;
	public float velocidadyMax = 0.75f;
	/// <summary>
	/// Local-space rectangle the box is kept within; crossing any bound flips the step on that
	/// axis.
	/// </summary>
	public float xMax = 320;
	public float yMax = 318;
	public float xMin = -320;
	public float yMin = -220;

	// Use this for initialization
	void Start () {
		// Both starting steps are zero or positive, so the box first heads toward larger x and y.
		x = Random.Range (0f, velocidadxMax);
		y = Random.Range (0f, velocidadyMax);
		// Worked example: with x = 0 and y = 0.5, Atan2 gives 0 and the rotation is 90 degrees;
		// with y = 0 and x positive, Atan2 gives 90 and the rotation is 180.
		angulo =  Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
		transform.localRotation = Quaternion.Euler (0, 0, angulo);

		// Calls movement every second, the first time one second after Start.
		InvokeRepeating ("movement", 1.0f, 1.0f);

		// Both max flags start set, so the first steering reroll picks negative steps on both axes
		// even though the starting steps are positive.
		yMaxBool = true;
		xMaxBool = true;

		// Picks up an active GameManager in the scene by type; the coroutine relies on this being
		// found.
		gm = FindObjectOfType (typeof(GameManager)) as GameManager;

		// Destroying the object also stops its coroutines, so this 0.2 s wait must stay below the
		// 0.3 s destroy delay or nothing hatches.
		StartCoroutine (automaticEggExplod (0.2f));
		Destroy (gameObject, 0.3f);
	}
	/// <summary>
	/// For a saved quality q from 0 to 5, draws an index from 0 to q with equal odds, because the
	/// int overload of Random.Range excludes its max. Each index k spawns creature k, adds one to
	/// the count key numbered k + 1 and adds the benefit key numbered k to the stored income. Any
	/// other quality value hatches nothing, but the popup check at the end still runs.
	/// </summary>
	private IEnumerator automaticEggExplod(float wait){
		yield return new WaitForSeconds (wait);
		if (PlayerPrefs.GetInt ("AlienEggQuality") == 5) {
			// Quality 5: Random.Range(0, 6) returns 0 to 5, each with one chance in six.
			int nr = Random.Range (0, 6);
			if (nr == 5) {
				// Every branch sets vectorBoxPosition before calling commonAlienInstantiate, in
				// this order.
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (5);
				// Count keys are numbered one above the spawn index, so index 5 increments alien6.
				PlayerPrefs.SetInt ("alien6", PlayerPrefs.GetInt ("alien6") + 1);

				// Income is kept as a string that is parsed, summed and written back. Both keys
				// must hold text double.Parse accepts; otherwise it throws and ends the coroutine
				// before the popup check.
				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit5"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 4) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (4);
				PlayerPrefs.SetInt ("alien5", PlayerPrefs.GetInt ("alien5") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit4"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 3) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (3);
				PlayerPrefs.SetInt ("alien4", PlayerPrefs.GetInt ("alien4") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit3"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 2) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (2);
				PlayerPrefs.SetInt ("alien3", PlayerPrefs.GetInt ("alien3") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit2"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 1) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (1);
				PlayerPrefs.SetInt ("alien2", PlayerPrefs.GetInt ("alien2") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit1"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 0) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (0);
				PlayerPrefs.SetInt ("alien1", PlayerPrefs.GetInt ("alien1") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit0"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
		}

		if (PlayerPrefs.GetInt ("AlienEggQuality") == 4) {
			// Quality 4: indices 0 to 4, one chance in five each. Example: a roll of 3 spawns
			// creature 3, increments alien4 and adds alienBenifit3 to the income.
			int nr = Random.Range (0, 5);
			if (nr == 4) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (4);
				PlayerPrefs.SetInt ("alien5", PlayerPrefs.GetInt ("alien5") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit4"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 3) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (3);
				PlayerPrefs.SetInt ("alien4", PlayerPrefs.GetInt ("alien4") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit3"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 2) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (2);
				PlayerPrefs.SetInt ("alien3", PlayerPrefs.GetInt ("alien3") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit2"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 1) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (1);
				PlayerPrefs.SetInt ("alien2", PlayerPrefs.GetInt ("alien2") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit1"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 0) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (0);
				PlayerPrefs.SetInt ("alien1", PlayerPrefs.GetInt ("alien1") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit0"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
		}

		if (PlayerPrefs.GetInt ("AlienEggQuality") == 3) {
			// Quality 3: indices 0 to 3, one chance in four each.
			int nr = Random.Range (0, 4);
			if (nr == 3) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (3);
				PlayerPrefs.SetInt ("alien4", PlayerPrefs.GetInt ("alien4") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit3"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 2) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (2);
				PlayerPrefs.SetInt ("alien3", PlayerPrefs.GetInt ("alien3") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit2"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 1) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (1);
				PlayerPrefs.SetInt ("alien2", PlayerPrefs.GetInt ("alien2") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit1"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 0) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (0);
				PlayerPrefs.SetInt ("alien1", PlayerPrefs.GetInt ("alien1") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit0"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
		}


		if (PlayerPrefs.GetInt ("AlienEggQuality") == 2) {
			// Quality 2: indices 0 to 2, one chance in three each.
			int nr = Random.Range (0, 3);
			if (nr == 2) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (2);
				PlayerPrefs.SetInt ("alien3", PlayerPrefs.GetInt ("alien3") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit2"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 1) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (1);
				PlayerPrefs.SetInt ("alien2", PlayerPrefs.GetInt ("alien2") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit1"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 0) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (0);
				PlayerPrefs.SetInt ("alien1", PlayerPrefs.GetInt ("alien1") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit0"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
		}





		if (PlayerPrefs.GetInt ("AlienEggQuality") == 1) {
			// Quality 1: an even split between index 0 and index 1.
			int nr = Random.Range (0, 2);
			if (nr == 1) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (1);
				PlayerPrefs.SetInt ("alien2", PlayerPrefs.GetInt ("alien2") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit1"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
			if (nr == 0) {
				gm.vectorBoxPosition = this.transform.localPosition;
				gm.commonAlienInstantiate (0);
				PlayerPrefs.SetInt ("alien1", PlayerPrefs.GetInt ("alien1") + 1);

				double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit0"));
				PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

				//audio
				gm.audio.PlayOneShot(gm.IngameAudios[4]);

				//update gameRubiesPerSecondLabel
				gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";
			}
		}

		// Quality 0 needs no roll and always hatches creature 0. Only this branch also increments
		// totalmerge, and it plays the sound after the label update rather than before.
		if (PlayerPrefs.GetInt ("AlienEggQuality") == 0) {
			gm.vectorBoxPosition = this.transform.localPosition;
			gm.commonAlienInstantiate (0);
			PlayerPrefs.SetInt ("alien1", PlayerPrefs.GetInt ("alien1") + 1);

			double rp = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit0"));
			PlayerPrefs.SetString("gameRubiesPerSecondValue", rp.ToString());

			//update gameRubiesPerSecondLabel
			gm.gameRubiesPerSecondLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";

			PlayerPrefs.SetInt ("totalmerge", PlayerPrefs.GetInt ("totalmerge") + 1);

			//audio
			gm.audio.PlayOneShot(gm.IngameAudios[4]);
		}

		// Runs once a creature 0 has hatched (its count is above zero), and only the first time
		// because the flag is then saved as 1.
		if (PlayerPrefs.GetInt ("alien1Popup") == 0 && PlayerPrefs.GetInt ("alien1") > 0) {
			gm.NewNarwhalPopup.SetActive (true);
			gm.newNarwhalnameLabel.text = "Smiley Alien";
			gm.blastEffect ();
			// Every popup entry is hidden first so that only creature 0's entry is visible.
			for (int i = 0; i < gm.newPopupNaewhal.Length; i++)
				gm.newPopupNaewhal [i].SetActive (false);
			// Entry 18 is shown after the loop, so the array needs at least 19 entries.
			gm.newPopupNaewhal [18].SetActive (true);
			PlayerPrefs.SetInt ("alien1Popup", 1);
		}
	}
	/// <summary>
	/// Called once a second by InvokeRepeating from Start; each call adds one to tiempo, which
	/// Update resets on any wall hit or reroll.
	/// </summary>
	void movement(){
		tiempo += 1;
	}
	// Update is called once per frame
	void Update () {

		//algoritmo que permite salir de los bordes
		if (transform.localPosition.x > xMax){
			// Past the right bound, the new x step lies between -velocidadxMax and 0, turning the
			// box back while its y step is kept.
			x = Random.Range (-velocidadxMax, 0f);
			angulo =  Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler (0, 0, angulo);
			// Resetting tiempo postpones the next steering reroll until tiempo again exceeds 1.
			tiempo = 0;
			// Records the right wall as the last one hit on x, so later rerolls keep x negative.
			xMaxBool = true;
			xMinBool = false;
		}
		if (transform.localPosition.x < xMin){
			// Past the left bound, the new x step is zero or positive.
			x = Random.Range (0f, velocidadxMax);
			angulo =  Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler (0, 0, angulo);
			tiempo = 0;
			xMaxBool = false;
			xMinBool = true;
		}
		// Above yMax, the new y step lies between -velocidadyMax and 0, and the x step is kept.
		if (transform.localPosition.y > yMax){
			y = Random.Range (-velocidadyMax, 0f);
			angulo =  Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler (0, 0, angulo);
			tiempo = 0;
			yMaxBool = true;
			yMinBool = false;
		}
		if (transform.localPosition.y < yMin){
			// Below yMin, the new y step is zero or positive.
			y = Random.Range (0f, velocidadyMax);
			angulo =  Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler (0, 0, angulo);
			tiempo = 0;
			yMaxBool = false;
			yMinBool = true;
		}

		//algoritmo que determina trayectoria
		if (tiempo > 1){
			// Each axis is rerolled with the sign pointing away from its last wall, so the
			// heading's general direction holds while the speed changes. Since one flag of each
			// pair is always set, both steps are always rerolled here.
			if (xMaxBool){
				x = Random.Range (0f, -velocidadxMax);	
			}
			if (xMinBool){
				x = Random.Range (0f, velocidadxMax);	
			}
			if (yMaxBool){
				y = Random.Range (0f, -velocidadyMax);	
			}
			if (yMinBool){
				y = Random.Range (0f, velocidadyMax);	
			}

			// The rotation is recomputed from the new steps with the same formula as elsewhere.
			angulo =  Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
			transform.localRotation = Quaternion.Euler (0, 0, angulo);
			tiempo = 0;
		}
			
		

		//movimiento del eje lateral x
		transform.localPosition = new Vector3 (
			transform.localPosition.x + x,
			transform.localPosition.y + y, 
			transform.localPosition.z);
	}
}
