using UnityEngine;

/// <summary>
/// Floating reward label that rises and is hidden one second after each showing rather than
/// destroyed, so the object can be shown again, from where it started.
/// </summary>
public class coinDestroy : MonoBehaviour {

	private int timer;
	public GameObject[] labels;
	private Vector3 startPosition;

	void Awake(){
		startPosition = this.transform.localPosition;
	}
	void OnEnable(){
		this.transform.localPosition = startPosition;
		Invoke ("timerFun", 1.0f);
	}
	private void timerFun(){
		timer+=1;
		this.gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		this.transform.Translate (Vector3.up * Time.deltaTime * 0.25f);

		// Both bonuses active shows label 2, double alone shows label 1, otherwise label 0;
		// exactly one label is active on each frame.
		if (PlayerPrefs.GetInt ("specialfood") == 1 && PlayerPrefs.GetInt ("doublepoop") == 1) {
			labels [1].SetActive (false);
			labels [0].SetActive (false);
			labels [2].SetActive (true);
		}else if (PlayerPrefs.GetInt ("doublepoop") == 1) {
			labels [0].SetActive (false);
			labels [2].SetActive (false);
			labels [1].SetActive (true);
		} else {
			labels [1].SetActive (false);
			labels [2].SetActive (false);
			labels [0].SetActive (true);
		}
	}
}
