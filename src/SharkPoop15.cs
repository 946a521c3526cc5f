/*
 * Adds coins on a one-second tick while bg3 is visible and on shark clicks. Each award shows a
 * poop sprite beside the shark, squashes the shark for a moment and raises the "gameCoins" string
 * kept in PlayerPrefs. Start begins the pooptime schedule, and pooptime cancels it once another
 * listed screen is active. Update restarts the schedule when bg3 is shown again, with temp
 * recording whether one is running. timer is shared, so what a click pays depends on the tick
 * cycle.
 */
using UnityEngine;
using System.Collections;

public class SharkPoop15 : MonoBehaviour {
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
			// The multiplier is 4 with both saved flags, 2 with doublepoop alone, and 1 otherwise.
			if (PlayerPrefs.GetInt("specialfood")==1 && PlayerPrefs.GetInt("doublepoop")==1)		
				timemultiply=4;		
			else if (PlayerPrefs.GetInt("doublepoop")==1)	
				timemultiply=2;	
			else
				timemultiply=1;
		// A cycle runs five ticks: timer 2 gives the first poop, timer 4 the second, and timer 5
		// returns the counter to 0.
		if (timer >= 2 && timer < 3) {
			poop1 ();
            shark.transform.localScale = new Vector3(1,0.8f, 1);
            if (gm.bg3Screen.activeSelf)
            {
                // The 0.2 s unsquash is started only when bg3 is active.
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
                // Example: a saved "500" with multiplier 4 gives 10000*4+500 = 40500, stored back
                // as a string.
                temptime= (10000*timemultiply)+double.Parse((PlayerPrefs.GetString("gameCoins")));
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
        // Any of these screens being active halts the tick, resets the cycle and restores the
        // shark's scale until Update reschedules.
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
		// Only an x scale of exactly 1 places the poop 110 left of and 20 above the parent; any
		// other value flips it and places it 110 to the right.
		if (sharkparent.transform.localScale.x == 1)
		{
		poop [0].transform.localScale = new Vector3 (1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+-110, sharkparent.transform.localPosition.y+20, 0);
		} else 
		{
			poop [0].transform.localScale = new Vector3 (-1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+110 , sharkparent.transform.localPosition.y+20, 0);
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
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+-110, sharkparent.transform.localPosition.y+20, 0);
		} else 
		{
			poop [1].transform.localScale = new Vector3 (-1, 1, 1);
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+110 , sharkparent.transform.localPosition.y+20, 0);
		}
		coins [1].transform.localScale = new Vector3 (1, 1, 1);
	}
    public void sharkClick()
    {
				PlayerPrefs.SetInt ("FastFingers", PlayerPrefs.GetInt ("FastFingers") + 1);
        // Clicks pay without the multiplier: timer 0 to 2 gives 10000, timer 4 gives 100000, and
        // timer 3 adds only to FastFingers.
        if (timer >= 0 && timer < 3)
        {
            poop1();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            StartCoroutine(poopeffecrShark(0.2f));
				temptime= (10000)+double.Parse((PlayerPrefs.GetString("gameCoins")));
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
        // Ends the squash after the wait.
        shark.transform.localScale = new Vector3(1, 1, 1);
    }
    void Update () {
            // Setting temp stops this from adding a second repeat on later frames.
            if (gm.bg3Screen.activeSelf && temp==false)
            {
                InvokeRepeating("pooptime", 1, 1);
                temp = true;
            } 
    }
}
