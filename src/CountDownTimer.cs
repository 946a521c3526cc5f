using UnityEngine;

/// <summary>
/// The submarine's countdown: while activatetimer is set, counterValue counts the seconds, and at
/// GameManager's notifyNum the submarine popup is shown again.
/// </summary>
public class CountDownTimer : MonoBehaviour {

	public bool activatetimer;
	public int counterValue;
	private GameManager gm;

	void Start () {
		gm = (GameManager)FindObjectOfType (typeof(GameManager));
		InvokeRepeating ("countDown", 1, 1);
	}

	void countDown () {
		if (activatetimer) {
			counterValue++;
			if (counterValue >= gm.notifyNum) {
				activatetimer = false;
				gm.submarinePopUp.SetActive (true);
			}
		}
	}
}
