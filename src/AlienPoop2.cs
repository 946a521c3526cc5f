/*
 * Drives an alien on the first alien screen through a 21-tick loop. At ticks 10 and 20 the alien
 * drops a poop object and a coin near its parent, squashes the shark sprite for 0.2 seconds and
 * adds 1 ruby to the balance saved as a string in PlayerPrefs. sharkAlienClick gives the same
 * reward on a click, using the first drop slot in the first half of the cycle and the second in
 * the second half. pooptime stops its own InvokeRepeating when another listed screen becomes
 * active. Update starts the repeat again once bgAlien1Screen is active and temp shows it is not
 * running.
 */
using System;
using System.Collections;
using UnityEngine;

public class AlienPoop2 : MonoBehaviour
{
	private void Start()
	{
		// Caches the scene's GameManager. pooptime, sharkAlienClick and Update all dereference it,
		// so it must be found here.
		this.gm = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		base.InvokeRepeating("pooptime", 1f, 1f);
		this.temp = true;
	}

	private void pooptime()
	{
		// Counts whole seconds. Because timer is an integer, the float ranges below each hold for
		// one value only: 10, 20, or 21 and above.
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
			// Reads, increments and writes back the stored ruby string, then formats it for the
			// label. Example: a stored "9" becomes "10". A non-numeric value makes double.Parse
			// throw.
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
		// While the player is on another listed screen, the tick is cancelled and the cycle
		// restarts from 0 on return. The scale reset covers a squash left when the restoring
		// coroutine was not started.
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
		// The exact comparison with 1 picks the facing. Otherwise the poop is flipped on x and
		// offset +70 instead of -70, always 20 units below the parent.
		if (this.sharkparent.transform.localScale.x == 1f)
		{
			this.poop[0].transform.localScale = new Vector3(1f, 1f, 1f);
			this.poop[0].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + -70f, this.sharkparent.transform.localPosition.y + -20f, 0f);
		}
		else
		{
			this.poop[0].transform.localScale = new Vector3(-1f, 1f, 1f);
			this.poop[0].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + 70f, this.sharkparent.transform.localPosition.y + -20f, 0f);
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
			this.poop[1].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + -70f, this.sharkparent.transform.localPosition.y + -20f, 0f);
		}
		else
		{
			this.poop[1].transform.localScale = new Vector3(-1f, 1f, 1f);
			this.poop[1].transform.localPosition = new Vector3(this.sharkparent.transform.localPosition.x + 70f, this.sharkparent.transform.localPosition.y + -20f, 0f);
		}
		this.coins[1].transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void sharkAlienClick()
	{
		// Tick 10 falls in neither range, so a click at that moment gives nothing. A click at tick
		// 15, for instance, activates the second slot.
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
	/// Restores the shark to full scale after the delay, ending the 0.8 vertical squash.
	/// </summary>
	private IEnumerator poopeffecrShark(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		this.shark.transform.localScale = new Vector3(1f, 1f, 1f);
		yield break;
	}

	private void Update()
	{
		// Reschedules the tick only after it was cancelled, so the repeat is never scheduled
		// twice.
		if (this.gm.bgAlien1Screen.activeSelf && !this.temp)
		{
			base.InvokeRepeating("pooptime", 1f, 1f);
			this.temp = true;
		}
	}

	private GameManager gm;

	/// <summary>
	/// Indexes 0 and 1 are used by the two drop methods, matched with the same indexes in coins, so
	/// both arrays need two entries.
	/// </summary>
	public GameObject[] poop;

	public GameObject[] coins;

	private int timer;

	public GameObject shark;

	public GameObject sharkparent;

	private double temptime;

	/// <summary>
	/// Tracks whether pooptime is currently scheduled.
	/// </summary>
	private bool temp;
}
