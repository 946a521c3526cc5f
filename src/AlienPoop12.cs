/*
 * Runs a repeating 21-second cycle for one alien while the second alien screen is shown. At
 * seconds 10 and 20 it drops a poop object with a coin, briefly squashes the shark sprite and adds
 * 100 to the ruby balance stored in PlayerPrefs. sharkAlienClick triggers the same drop on demand,
 * picking the first or second drop slot from the timer's position. pooptime runs once a second
 * through InvokeRepeating and cancels itself when another listed screen is active. Update
 * reschedules it when the alien screen returns, and temp records whether the repeat is currently
 * scheduled.
 */
using System;
using System.Collections;
using UnityEngine;

public class AlienPoop12 : MonoBehaviour
{
	private void Start()
	{
		// Looks up the GameManager once. Every later step reads screen states and the ruby label
		// through it, so one must exist in the scene before Start runs.
		this.gm = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		base.InvokeRepeating("pooptime", 1f, 1f);
		this.temp = true;
	}

	private void pooptime()
	{
		// timer is an int, so each range test below matches exactly one tick: 10 gives the first
		// drop, 20 the second, and 21 resets to 0, making the cycle 21 seconds long.
		this.timer++;
		if ((float)this.timer >= 10f && (float)this.timer < 11f)
		{
			this.poop1();
			this.shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
			if (this.gm.bgAlien2Screen.activeSelf)
			{
				base.StartCoroutine(this.poopeffecrShark(0.2f));
			}
			else
			{
				base.StopCoroutine("poopeffecrShark");
			}
			// Rubies are kept as a string, so the stored value must parse as a number or
			// double.Parse throws and the label is not refreshed. Example: "250" is saved back as
			// "350".
			this.temptime = 100.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
		else if ((float)this.timer >= 20f && (float)this.timer < 21f)
		{
			this.poop2();
			this.shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
			if (this.gm.bgAlien2Screen.activeSelf)
			{
				base.StartCoroutine(this.poopeffecrShark(0.2f));
			}
			else
			{
				base.StopCoroutine("poopeffecrShark");
			}
			this.temptime = 100.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
		else if ((float)this.timer >= 21f)
		{
			this.timer = 0;
		}
		// Showing any other listed screen stops the repeat, clears timer and restores the shark's
		// full scale, so a squash whose restoring coroutine was skipped does not remain. Setting
		// temp to false lets Update restart the tick later.
		if (this.gm.bg2Screen.activeSelf || this.gm.bg3Screen.activeSelf || this.gm.bg4Screen.activeSelf || this.gm.titansScreen.activeSelf || this.gm.bg1Screen.activeSelf || this.gm.bgAlien1Screen.activeSelf)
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
		// A sharkparent x scale of exactly 1 counts as one facing. Any other value mirrors the
		// poop and places it 50 units to the other side, always 75 units below the parent.
		if (this.sharkparent.transform.localScale.x == 1f)
		{
			this.poop[0].transform.localScale = new Vector3(1f, 1f, 1f);
			this.poop[0].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + -50f, this.sharkparent.transform.localPosition.y + -75f, 0f);
		}
		else
		{
			this.poop[0].transform.localScale = new Vector3(-1f, 1f, 1f);
			this.poop[0].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + 50f, this.sharkparent.transform.localPosition.y + -75f, 0f);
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
			this.poop[1].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + -50f, this.sharkparent.transform.localPosition.y + -75f, 0f);
		}
		else
		{
			this.poop[1].transform.localScale = new Vector3(-1f, 1f, 1f);
			this.poop[1].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + 50f, this.sharkparent.transform.localPosition.y + -75f, 0f);
		}
		this.coins[1].transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void sharkAlienClick()
	{
		// Ticks 0–9 use the first slot and 11–20 the second. At tick 10 a click changes nothing.
		if ((float)this.timer >= 0f && (float)this.timer < 10f)
		{
			this.poop1();
			this.shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
			base.StartCoroutine(this.poopeffecrShark(0.2f));
			this.temptime = 100.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
		else if ((float)this.timer >= 11f && (float)this.timer < 21f)
		{
			this.poop2();
			this.shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
			base.StartCoroutine(this.poopeffecrShark(0.2f));
			this.temptime = 100.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
	}

	/// <summary>
	/// Undoes the 0.8 vertical squash after waitTime seconds.
	/// </summary>
	private IEnumerator poopeffecrShark(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		this.shark.transform.localScale = new Vector3(1f, 1f, 1f);
		yield break;
	}

	private void Update()
	{
		// Reschedules the once-a-second tick only after it was cancelled, so two repeats are never
		// scheduled at once.
		if (this.gm.bgAlien2Screen.activeSelf && !this.temp)
		{
			base.InvokeRepeating("pooptime", 1f, 1f);
			this.temp = true;
		}
	}

	private GameManager gm;

	/// <summary>
	/// Needs at least two entries, because the two drop methods use indexes 0 and 1, paired with
	/// the same indexes in coins.
	/// </summary>
	public GameObject[] poop;

	public GameObject[] coins;

	private int timer;

	public GameObject shark;

	public GameObject sharkparent;

	private double temptime;

	/// <summary>
	/// True while pooptime is scheduled through InvokeRepeating.
	/// </summary>
	private bool temp;
}
