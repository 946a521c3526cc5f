/*
 * Handles one alien on the first alien screen. A once-a-second tick counts up to 21 and resets,
 * and at ticks 10 and 20 it shows a poop object and a coin near the alien's parent, squashes the
 * shark sprite and adds 1 ruby to the PlayerPrefs balance. sharkAlienClick lets a tap produce the
 * same drop and reward, choosing a drop slot by where timer currently is. The tick cancels itself
 * whenever another listed screen is active and resets its state. Update restarts it after
 * bgAlien1Screen becomes active again, using temp to avoid a second schedule.
 */
using System;
using System.Collections;
using UnityEngine;

public class AlienPoop3 : MonoBehaviour
{
	private void Start()
	{
		// The GameManager reference supplies the screen objects and ruby label used by every
		// method, so it has to be found before the first tick.
		this.gm = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		base.InvokeRepeating("pooptime", 1f, 1f);
		this.temp = true;
	}

	private void pooptime()
	{
		// timer only ever holds whole numbers, so each range below matches a single tick and the
		// counter returns to 0 on tick 21.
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
			// The balance lives in PlayerPrefs as a string: it is parsed, increased by 1, saved
			// and shown through Calculations. A stored "41" becomes "42". Non-numeric text makes
			// double.Parse throw before anything is saved.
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
			this.temptime = 1.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
		else if ((float)this.timer >= 21f)
		{
			this.timer = 0;
		}
		// Any listed screen other than this alien's stops the tick, restores the shark's full
		// scale and zeroes timer. temp is cleared so Update can restart the cycle later.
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
		// Exactly 1 on the parent's x scale keeps the poop unflipped at x-60. Any other value
		// flips it and moves it to x+60, always 45 units below.
		if (this.sharkparent.transform.localScale.x == 1f)
		{
			this.poop[0].transform.localScale = new Vector3(1f, 1f, 1f);
			this.poop[0].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + -60f, this.sharkparent.transform.localPosition.y + -45f, 0f);
		}
		else
		{
			this.poop[0].transform.localScale = new Vector3(-1f, 1f, 1f);
			this.poop[0].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + 60f, this.sharkparent.transform.localPosition.y + -45f, 0f);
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
			this.poop[1].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + -60f, this.sharkparent.transform.localPosition.y + -45f, 0f);
		}
		else
		{
			this.poop[1].transform.localScale = new Vector3(-1f, 1f, 1f);
			this.poop[1].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + 60f, this.sharkparent.transform.localPosition.y + -45f, 0f);
		}
		this.coins[1].transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void sharkAlienClick()
	{
		// Clicks during ticks 0–9 use slot 0 and during 11–20 use slot 1. Tick 10 matches neither
		// range.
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
			this.temptime = 1.0 + double.Parse(PlayerPrefs.GetString("gameRubies"));
			PlayerPrefs.SetString("gameRubies", this.temptime.ToString());
			this.gm.gameRubiesLabel.text = this.gm.Calculations(PlayerPrefs.GetString("gameRubies"));
		}
	}

	/// <summary>
	/// After waitTime seconds, puts the shark back to its normal scale.
	/// </summary>
	private IEnumerator poopeffecrShark(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		this.shark.transform.localScale = new Vector3(1f, 1f, 1f);
		yield break;
	}

	private void Update()
	{
		// Starts the repeat again only if it was cancelled, so pooptime is never scheduled twice.
		if (this.gm.bgAlien1Screen.activeSelf && !this.temp)
		{
			base.InvokeRepeating("pooptime", 1f, 1f);
			this.temp = true;
		}
	}

	private GameManager gm;

	/// <summary>
	/// Slots 0 and 1 are read by the two drop methods alongside the same slots in coins, so both
	/// arrays need at least two items.
	/// </summary>
	public GameObject[] poop;

	public GameObject[] coins;

	private int timer;

	public GameObject shark;

	public GameObject sharkparent;

	private double temptime;

	/// <summary>
	/// Records whether the InvokeRepeating tick is active.
	/// </summary>
	private bool temp;
}
