/*
 * Times an alien's drops on the first alien screen. Every second pooptime advances a counter that
 * wraps after 21, and on ticks 10 and 20 it shows a poop object and a coin near the alien's parent
 * and squashes the shark sprite. Those drops add 1 and 10 rubies respectively to the balance
 * stored as text in PlayerPrefs. sharkAlienClick grants the same drop early, choosing the slot by
 * timer. The tick removes itself while another listed screen is active, and Update puts it back
 * once bgAlien1Screen is showing and temp says it is stopped.
 */
using System;
using System.Collections;
using UnityEngine;

public class AlienPoop5 : MonoBehaviour
{
	private void Start()
	{
		// Caches the GameManager, whose screens, ruby label and Calculations formatter are used by
		// every later method.
		this.gm = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		base.InvokeRepeating("pooptime", 1f, 1f);
		this.temp = true;
	}

	private void pooptime()
	{
		// Each call adds one. Since the value is an integer, the range checks below select exactly
		// ticks 10, 20, and 21 or above.
		this.timer++;
		if ((float)this.timer >= 10f && (float)this.timer < 11f)
		{
			this.poop1();
			this.shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
			if (this.gm.bgAlien1Screen.activeSelf)
			{
				base.StartCoroutine(this.poopeffecrShark(0.2f));
			}
			else
			{
				base.StopCoroutine("poopeffecrShark");
			}
			this.temptime = 1.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
		else if ((float)this.timer >= 20f && (float)this.timer < 21f)
		{
			this.poop2();
			this.shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
			if (this.gm.bgAlien1Screen.activeSelf)
			{
				base.StartCoroutine(this.poopeffecrShark(0.2f));
			}
			else
			{
				base.StopCoroutine("poopeffecrShark");
			}
			// The second drop is worth 10. For a stored "100", the saved value becomes "110". The
			// stored text must be numeric or double.Parse throws and nothing is written.
			this.temptime = 10.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
		else if ((float)this.timer >= 21f)
		{
			this.timer = 0;
		}
		// Leaving for any listed screen halts the tick, zeroes timer and undoes any remaining
		// squash. temp set to false is the signal Update checks to restart.
		if (this.gm.bg2Screen.activeSelf || this.gm.bg3Screen.activeSelf || this.gm.bg4Screen.activeSelf || this.gm.titansScreen.activeSelf || this.gm.bg1Screen.activeSelf || this.gm.bgAlien2Screen.activeSelf)
		{
			this.temp = false;
			base.CancelInvoke("pooptime");
			this.timer = 0;
			this.shark.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	private void poop1()
	{
		this.poop[0].SetActive(true);
		this.coins[0].SetActive(true);
		// The parent's x scale must be exactly 1 to keep the poop unflipped at x-35. Any other
		// value flips it to x+35, always 80 units below.
		if (this.sharkparent.transform.localScale.x == 1f)
		{
			this.poop[0].transform.localScale = new Vector3(1f, 1f, 1f);
			this.poop[0].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + -35f, this.sharkparent.transform.localPosition.y + -80f, 0f);
		}
		else
		{
			this.poop[0].transform.localScale = new Vector3(-1f, 1f, 1f);
			this.poop[0].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + 35f, this.sharkparent.transform.localPosition.y + -80f, 0f);
		}
		this.coins[0].transform.localScale = new Vector3(1f, 1f, 1f);
	}

	private void poop2()
	{
		this.poop[1].SetActive(true);
		this.coins[1].SetActive(true);
		if (this.sharkparent.transform.localScale.x == 1f)
		{
			this.poop[1].transform.localScale = new Vector3(1f, 1f, 1f);
			this.poop[1].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + -35f, this.sharkparent.transform.localPosition.y + -80f, 0f);
		}
		else
		{
			this.poop[1].transform.localScale = new Vector3(-1f, 1f, 1f);
			this.poop[1].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + 35f, this.sharkparent.transform.localPosition.y + -80f, 0f);
		}
		this.coins[1].transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void sharkAlienClick()
	{
		// Ticks 0–9 give the 1-ruby slot and 11–20 the 10-ruby slot. A click on tick 10 does
		// nothing.
		if ((float)this.timer >= 0f && (float)this.timer < 10f)
		{
			this.poop1();
			this.shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
			base.StartCoroutine(this.poopeffecrShark(0.2f));
			this.temptime = 1.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
		else if ((float)this.timer >= 11f && (float)this.timer < 21f)
		{
			this.poop2();
			this.shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
			base.StartCoroutine(this.poopeffecrShark(0.2f));
			this.temptime = 10.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
	}

	/// <summary>
	/// Ends the squash by restoring unit scale after the wait.
	/// </summary>
	private IEnumerator poopeffecrShark(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		this.shark.transform.localScale = new Vector3(1f, 1f, 1f);
		yield break;
	}

	private void Update()
	{
		// Only reschedules when the tick was cancelled, which keeps a single repeat running.
		if (this.gm.bgAlien1Screen.activeSelf && !this.temp)
		{
			base.InvokeRepeating("pooptime", 1f, 1f);
			this.temp = true;
		}
	}

	private GameManager gm;

	/// <summary>
	/// Two entries are required, read by index 0 and 1 together with coins.
	/// </summary>
	public GameObject[] poop;

	public GameObject[] coins;

	private int timer;

	public GameObject shark;

	public GameObject sharkparent;

	private double temptime;

	/// <summary>
	/// Marks whether pooptime is scheduled.
	/// </summary>
	private bool temp;
}
