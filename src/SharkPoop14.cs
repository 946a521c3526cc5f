/*
 * Awards coins from a one-second tick while the bg3 screen is shown and from clicks on the shark.
 * Each award shows a poop sprite beside the shark, squashes the shark briefly and adds to the
 * "gameCoins" string in PlayerPrefs. Start schedules pooptime, which cancels itself when another
 * listed screen is active. Update reschedules it when bg3 returns, and temp marks whether a
 * schedule is live. timer is shared, so a click's reward depends on where the tick cycle stands.
 */
using UnityEngine;
using System.Collections;

public class SharkPoop14 : MonoBehaviour {
	private GameManager gm;
	public GameObject[] poop;
	public GameObject[] coins;
	/// <summary>
	/// Tick counter; pooptime raises it and resets it at 5, and sharkClick only reads it.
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
			// Both saved flags give 4, doublepoop alone gives 2, and anything else gives 1.
			if (PlayerPrefs.GetInt("specialfood")==1 && PlayerPrefs.GetInt("doublepoop")==1)		
				timemultiply=4;		
			else if (PlayerPrefs.GetInt("doublepoop")==1)	
				timemultiply=2;	
			else
				timemultiply=1;
		// In each five-tick cycle, timer 2 drops the first poop and timer 4 the second; timer 5
		// resets the counter to 0.
		if (timer >= 2 && timer < 3) {
			poop1 ();
            shark.transform.localScale = new Vector3(1,0.8f, 1);
            if (gm.bg3Screen.activeSelf)
            {
                // The squash is undone after 0.2 s only while bg3 is visible.
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
                // Example: a saved "500" with multiplier 2 gives 10000*2+500 = 20500, which is
                // written back as text.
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
        // Moving to any of these screens stops the tick, clears the cycle and unsquashes the shark
        // until Update restarts it.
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
		// Exact compare: only an x scale of exactly 1 puts the poop 45 left of and 30 below the
		// parent; any other value mirrors it 45 to the right.
		if (sharkparent.transform.localScale.x == 1)
		{
		poop [0].transform.localScale = new Vector3 (1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+-45, sharkparent.transform.localPosition.y+-30, 0);
		} else 
		{
			poop [0].transform.localScale = new Vector3 (-1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+45 , sharkparent.transform.localPosition.y+-30, 0);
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
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+-45, sharkparent.transform.localPosition.y+-30, 0);
		} else 
		{
			poop [1].transform.localScale = new Vector3 (-1, 1, 1);
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+45 , sharkparent.transform.localPosition.y+-30, 0);
		}
		coins [1].transform.localScale = new Vector3 (1, 1, 1);
	}
    public void sharkClick()
    {
			PlayerPrefs.SetInt ("FastFingers", PlayerPrefs.GetInt ("FastFingers") + 1);
        // Click rewards ignore the multiplier: timer 0 to 2 gives 10000, timer 4 gives 100000, and
        // timer 3 only counts the click.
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
        // Restores full scale once the wait ends.
        shark.transform.localScale = new Vector3(1, 1, 1);
    }
    void Update () {
            // temp keeps later frames from stacking a second schedule.
            if (gm.bg3Screen.activeSelf && temp==false)
            {
                InvokeRepeating("pooptime", 1, 1);
                temp = true;
            } 
    }
}
