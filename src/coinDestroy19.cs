/*
 * Reward label that rises a quarter unit per second and destroys itself at the first one-second
 * tick. It shows one of three labels chosen by the saved doublepoop and specialfood flags, with
 * the stars count multiplied by 1, 2 or 4.
 */
using UnityEngine;

public class coinDestroy19 : MonoBehaviour {

	private int timer;
	public GameObject[] labels;

	void Start(){
		InvokeRepeating ("timerFun", 1.0f, 1.0f);
	}
	private void timerFun(){
		timer+=1;
		Destroy (this.gameObject);
	}
	// Update is called once per frame
	void Update () {
		this.transform.Translate (Vector3.up * Time.deltaTime * 0.25f);

		if (PlayerPrefs.GetInt ("specialfood") == 1 && PlayerPrefs.GetInt ("doublepoop") == 1) {
			labels [1].SetActive (false);
			labels [0].SetActive (false);
			labels [2].SetActive (true);
			// With both flags set, 3 stars show as +12M c.
			labels[2].GetComponent<UILabel>().text = "+" + PlayerPrefs.GetInt ("stars")*4 +"M c";
		}else if (PlayerPrefs.GetInt ("doublepoop") == 1) {
			labels [0].SetActive (false);
			labels [2].SetActive (false);
			labels [1].SetActive (true);
			labels[1].GetComponent<UILabel>().text = "+" + PlayerPrefs.GetInt ("stars")*2 +"M c";
		} else {
			labels [1].SetActive (false);
			labels [2].SetActive (false);
			labels [0].SetActive (true);
			labels[0].GetComponent<UILabel>().text = "+" + PlayerPrefs.GetInt ("stars") +"M c";
		}
	}
}
