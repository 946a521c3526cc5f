/*
 * Credits coins on a one-second tick while bg3 is visible and whenever the shark is clicked. Each
 * credit shows a poop sprite near the shark, squashes the shark briefly and raises the "gameCoins"
 * string in PlayerPrefs. Start schedules pooptime, which cancels itself while another listed
 * screen is active. Update schedules it again once bg3 returns, and temp tracks whether a schedule
 * exists. timer is shared, so a click's credit depends on the tick cycle.
 */
using UnityEngine;
using System.Collections;

public class SharkPoop18 : MonoBehaviour {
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
			// Both saved flags give 4, doublepoop by itself gives 2, and everything else gives 1.
			if (PlayerPrefs.GetInt("specialfood")==1 && PlayerPrefs.GetInt("doublepoop")==1)		
				timemultiply=4;		
			else if (PlayerPrefs.GetInt("doublepoop")==1)	
				timemultiply=2;	
			else
				timemultiply=1;
		// Within five ticks, timer 2 and timer 4 each credit 100000 times the multiplier, and
		// timer 5 sets the counter back to 0.
		if (timer >= 2 && timer < 3) {
			poop1 ();
            shark.transform.localScale = new Vector3(1,0.8f, 1);
            if (gm.bg3Screen.activeSelf)
            {
                // Full scale comes back after 0.2 s only when bg3 is active.
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
               // Example: a saved "500" with multiplier 1 gives 100000+500 = 100500, written back
               // as text.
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
        // Being on any of these screens stops the tick, clears timer and unsquashes the shark
        // until Update restarts the tick.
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
		// Exact compare: an x scale of exactly 1 puts the poop 45 left of and 40 below the parent;
		// any other value mirrors it 45 to the right.
		if (sharkparent.transform.localScale.x == 1)
		{
		poop [0].transform.localScale = new Vector3 (1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+-45, sharkparent.transform.localPosition.y+-40, 0);
		} else 
		{
			poop [0].transform.localScale = new Vector3 (-1, 1, 1);
			poop [0].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+45 , sharkparent.transform.localPosition.y+-40, 0);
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
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+-45, sharkparent.transform.localPosition.y+-40, 0);
		} else 
		{
			poop [1].transform.localScale = new Vector3 (-1, 1, 1);
			poop [1].transform.localPosition = new Vector3 (sharkparent.transform.localPosition.x+45 , sharkparent.transform.localPosition.y+-40, 0);
		}
		coins [1].transform.localScale = new Vector3 (1, 1, 1);
	}
    public void sharkClick()
    {
			PlayerPrefs.SetInt ("FastFingers", PlayerPrefs.GetInt ("FastFingers") + 1);
        // Click credits are flat: timer 0 to 2 or timer 4 adds 100000 regardless of the
        // multiplier, and timer 3 only counts the click.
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
        // Unsquashes the shark after the wait.
        shark.transform.localScale = new Vector3(1, 1, 1);
    }
    void Update () {
            // temp keeps later frames from adding another repeat.
            if (gm.bg3Screen.activeSelf && temp==false)
            {
                InvokeRepeating("pooptime", 1, 1);
                temp = true;
            } 
    }
}
