/*
 * Pays coins on a one-second tick while the bg3 screen is open and on clicks on the shark. A
 * payout reveals a poop sprite by the shark, squashes the shark briefly and increases "gameCoins",
 * stored in PlayerPrefs as a string. Start schedules pooptime, and pooptime cancels the schedule
 * when another listed screen is active. Update reschedules it on return to bg3, guarded by temp.
 * Since timer is shared, the click payout follows the tick cycle.
 */
using UnityEngine;
using System.Collections;

public class SharkPoop17 : MonoBehaviour {
	private GameManager gm;
	public GameObject[] poop;
	public GameObject[] coins;
	/// <summary>
	/// Tick counter; pooptime increments it and wraps it at 5, and sharkClick only reads it.
	/// </summary>
	int timer;
	public bool compressBool;
	public GameObject shark,sharkparent;
    double temptime;
    bool temp;
// Use this for initialization
    void Start () {
			gm = (GameManager)FindObjectOfType(typeof(GameManager));
			InvokeRepeating ("pooptime", 1, 1);
			temp = true;
	}
	void pooptime()
	{
		timer++;
			float timemultiply;
			// The result is 4 with both saved flags, 2 with doublepoop only, and 1 otherwise.
			if (PlayerPrefs.GetInt("specialfood")==1 && PlayerPrefs.GetInt("doublepoop")==1)		
				timemultiply=4;		
			else if (PlayerPrefs.GetInt("doublepoop")==1)	
				timemultiply=2;	
			else
				timemultiply=1;
		// Per five-tick cycle, timer 2 and timer 4 each pay 100000 times the multiplier, and timer
		// 5 wraps the counter to 0.
		if (timer >= 2 && timer < 3) {
			poop1 ();
            shark.transform.localScale = new Vector3(1,0.8f, 1);
            if (gm.bg3Screen.activeSelf)
            {
                // The unsquash timer runs only while bg3 is showing.
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
				// Example: a saved "500" with multiplier 2 gives 100000*2+500 = 200500, stored
				// back as a string.
				temptime= (100000*timemultiply)+double.Parse((PlayerPrefs.GetString("gameCoins")));
				PlayerPrefs.SetString("gameCoins",temptime.ToString()); 
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
	    }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1,0.8f, 1);
            if (gm.bg3Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
                temptime = (100000 * timemultiply) + double.Parse((PlayerPrefs.GetString("gameCoins")));
				PlayerPrefs.SetString("gameCoins",temptime.ToString());
                gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 5)
        {
            timer = 0;
        }
        // Any of these screens being active ends the tick, resets timer and restores the scale
        // until Update schedules the tick again.
        if (gm.bg1Screen.activeSelf || gm.bg2Screen.activeSelf || gm.bg4Screen.activeSelf|| gm.titansScreen.activeSelf|| gm.bgAlien1Screen.activeSelf || gm.bgAlien2Screen.activeSelf)
        {
            temp = false;
			CancelInvoke("pooptime");
            timer = 0;
             shark.transform.localScale = new Vector3(1, 1, 1);
        }
    }

	public void poop1()
	{
		poop [0].SetActive (true);
		coins [0].SetActive (true);
		// Only an x scale of exactly 1 places the poop 120 left of and 10 below the parent;
		// otherwise the sprite is flipped and placed 120 to the right.
		if (sharkparent.transform.localScale.x == 1)
		{
		poop [0].transform.localScale = new Vector3 (1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+-120, sharkparent.transform.localPosition.y+-10, 0);
		} else 
		{
			poop [0].transform.localScale = new Vector3 (-1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+120 , sharkparent.transform.localPosition.y+-10, 0);
		}
		coins [0].transform.localScale = new Vector3 (1, 1, 1);
	}
	public void poop2()
	{
		poop [1].SetActive (true);
		coins [1].SetActive (true);
		if (sharkparent.transform.localScale.x == 1)
		{
			poop [1].transform.localScale = new Vector3 (1, 1, 1);
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+-120, sharkparent.transform.localPosition.y+-10, 0);
		} else 
		{
			poop [1].transform.localScale = new Vector3 (-1, 1, 1);
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+120 , sharkparent.transform.localPosition.y+-10, 0);
		}
		coins [1].transform.localScale = new Vector3 (1, 1, 1);
	}
    public void sharkClick()
    {
			PlayerPrefs.SetInt ("FastFingers", PlayerPrefs.GetInt ("FastFingers") + 1);
        // Clicks pay a flat 100000 at timer 0 to 2 or timer 4, with no multiplier; timer 3 only
        // raises FastFingers.
        if (timer >= 0 && timer < 3)
        {
            poop1();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            StartCoroutine(poopeffecrShark(0.2f));
				temptime= (100000)+double.Parse((PlayerPrefs.GetString("gameCoins")));
				PlayerPrefs.SetString("gameCoins",temptime.ToString()); 
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));         
    }
        else if (timer>= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            StartCoroutine(poopeffecrShark(0.2f));
				temptime = (100000) + double.Parse((PlayerPrefs.GetString("gameCoins")));
				PlayerPrefs.SetString("gameCoins",temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
	}
    IEnumerator poopeffecrShark(float waitTime)
    {       
        yield return new WaitForSeconds(waitTime);
        // The squash ends here once the wait is over.
        shark.transform.localScale = new Vector3(1, 1, 1);
    }
    void Update () {
            // temp stops further frames from adding a duplicate repeat.
            if (gm.bg3Screen.activeSelf && temp==false)
            {
                InvokeRepeating("pooptime", 1, 1);
                temp = true;
            } 
    }
}
