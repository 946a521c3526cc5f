/*
 * Runs one shark's timed poop cycle and pays coins into the saved "gameCoins" total. Start
 * schedules pooptime every second. pooptime shows poop1 on tick 2 and poop2 on tick 4, and resets
 * the count on tick 5. Whenever one of the listed non-bg1 screens is active, pooptime cancels
 * itself and clears temp, and Update reschedules it once bg1 shows again. sharkClick makes the
 * same poops on a tap, and poopeffecrShark restores the shark's height 0.2 seconds after each
 * squash.
 */
using UnityEngine;
using System.Collections;

public class SharkPoop2 : MonoBehaviour
{

    private GameManager gm;
    //Sets 2 different poops
    public GameObject[] poop;
    public GameObject[] coins;
    //The timer that controls the interval between poops.
    private int timer;
    public bool compressBool;
    public GameObject shark;
    public GameObject sharkparent;
    private double temptime;
    /// <summary>
    /// True while pooptime is scheduled; without this check Update would stack another repeat every
    /// frame while bg1 is showing.
    /// </summary>
    private bool temp = false;

    // Use this for initialization
    void Start()
    {
        gm = (GameManager)FindObjectOfType(typeof(GameManager));
        //The timer is controlled by a simple invokerepeating function that calls "pooptime" every 1 unit.
        InvokeRepeating("pooptime", 1.0f, 1.0f);
        temp = true;
    }

    //This function controls the interval in which each poop is made
    void pooptime()
    {
        timer++;
        // Multiplier for timed poops only: 4 when both "specialfood" and "doublepoop" are 1, 2
        // when only "doublepoop" is 1, and 1 otherwise.
        float doublePoop;

        if (PlayerPrefs.GetInt("specialfood") == 1 && PlayerPrefs.GetInt("doublepoop") == 1)
        {
            doublePoop = 2 * 2;
        }
        else if (PlayerPrefs.GetInt("doublepoop") == 1)
        {
            doublePoop = 2;
        }
        else
        {
            doublePoop = 1;
        }

        //Check to see if the timer meets the criteria to make a poop
        if (timer >= 2 && timer < 3)
        {
            // timer is an integer, so this branch matches only 2. With the reset at 5, each
            // five-second loop runs 1, 2 (poop1), 3, 4 (poop2), 5.
            poop1();
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            if (gm.bg1Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));

            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            // The total is stored as text, so it is parsed, increased and saved back. For example,
            // with "doublepoop" on and a saved "120", this writes "122".
            temptime = (1 * doublePoop) + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));

        }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            if (gm.bg1Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));

            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            temptime = (1 * doublePoop) + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 5)
        {
            timer = 0;
        }
        // Checked after the poop logic, so a poop due on this tick is still paid. Zeroing timer
        // makes the next start begin a fresh cycle.
        if (gm.bg2Screen.activeSelf || gm.bg3Screen.activeSelf || gm.bg4Screen.activeSelf || gm.titansScreen.activeSelf || gm.bgAlien1Screen.activeSelf || gm.bgAlien2Screen.activeSelf)
        {
            temp = false;
            CancelInvoke("pooptime");
            timer = 0;
            shark.transform.localScale = new Vector3(1f, 1f, 1f);
        }

    }

    //These show the poop prefabs next to the shark, mirrored to the side it faces.
    public void poop1()
    {

        poop[0].SetActive(true);
        coins[0].SetActive(true);
        // A parent x-scale of exactly 1 puts the poop 55 left and 30 down, so a parent at (100,
        // 20) gives (45, -10, 0). Any other value mirrors the poop and places it 55 to the right.
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[0].transform.localScale = new Vector3(1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + -55, sharkparent.transform.localPosition.y + -30, 0);
        }
        else
        {
            poop[0].transform.localScale = new Vector3(-1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 55, sharkparent.transform.localPosition.y + -30, 0);
        }


        coins[0].transform.localScale = new Vector3(1, 1, 1);
    }

    public void poop2()
    {
        poop[1].SetActive(true);
        coins[1].SetActive(true);
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[1].transform.localScale = new Vector3(1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + -55, sharkparent.transform.localPosition.y + -30, 0);
        }
        else
        {
            poop[1].transform.localScale = new Vector3(-1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 55, sharkparent.transform.localPosition.y + -30, 0);
        }

        coins[1].transform.localScale = new Vector3(1, 1, 1);
    }

    //This controls what happens when the shark is clicked/tapped. It's essentially the same as "pooptime" except
    //it doesn't wait for the timer to do anything
    public void sharkClick()
    {
        PlayerPrefs.SetInt("FastFingers", PlayerPrefs.GetInt("FastFingers") + 1);
        //Check to see if the timer meets the criteria to make a poop
        if (timer >= 0 && timer < 3)
        {
            // Between ticks timer is 0 to 4, so taps at 0 to 2 make poop1, a tap at 4 makes poop2,
            // and a tap at 3 only raises the count. Tap rewards are a flat 1 with no multiplier.
            poop1();
           
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = (1) + double.Parse(PlayerPrefs.GetString("gameCoins"));
			PlayerPrefs.SetString("gameCoins",temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));

        }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = 1 + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins",temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
    }

    /// <summary>
    /// Restores full height after the delay unless compressBool is true by then; each poop starts
    /// its own instance.
    /// </summary>
    private IEnumerator poopeffecrShark(float waitTime) {
         yield return new WaitForSeconds(waitTime);
         if (compressBool == false){
	         shark.transform.localScale = new Vector3(1f, 1f, 1f);
         }
     }
    private void Update()
    {
        // Restarts the cycle from timer 0 after pooptime cancelled it, with the first tick one
        // second later.
        if (gm.bg1Screen.activeSelf && temp == false)
        {
            InvokeRepeating("pooptime", 1.0f, 1.0f);
            temp = true;
        }
    }
}
