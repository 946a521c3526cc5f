/*
 * Runs one shark's timed poop cycle, showing poop objects above and beside it and adding coins to
 * the saved "gameCoins" text. Start schedules pooptime each second. pooptime pays 10 on tick 2 and
 * 100 on tick 4, times the multiplier, and resets on tick 5. pooptime cancels itself and clears
 * temp while a listed non-bg1 screen is active, and Update schedules it again when bg1 returns.
 * sharkClick pays flat tap rewards, and poopeffecrShark undoes each squash.
 */
using UnityEngine;
using System.Collections;

public class SharkPoop5 : MonoBehaviour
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
    /// True while the repeat is scheduled, which keeps Update from adding another one every frame.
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
        // 4 when "specialfood" and "doublepoop" are both 1, 2 when only "doublepoop" is 1, and 1
        // otherwise.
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
            // Only timer 2 gets here; the cycle is 1, 2 (poop1), 3, 4 (poop2), 5 (reset).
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
            // Parsed from the saved text, raised and stored back; with both flags on, this tick
            // adds 10 * 4 = 40.
            temptime = (10 * doublePoop) + double.Parse(PlayerPrefs.GetString("gameCoins"));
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
            // Tick 4 pays ten times tick 2, so with both flags on it adds 400, and a full loop
            // adds 440.
            temptime = (100 * doublePoop) + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 5)
        {
            timer = 0;
        }
        // Placed after the poop branches so this tick's reward is kept. Zeroing timer makes the
        // next scheduled run begin a new five-second loop.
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
        // A parent x-scale of exactly 1 puts the poop 65 left and 15 up, so a parent at (100, 20)
        // gives (35, 35, 0). Any other value mirrors the poop and places it 65 right.
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[0].transform.localScale = new Vector3(1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + -65, sharkparent.transform.localPosition.y + 15, 0);
        }
        else
        {
            poop[0].transform.localScale = new Vector3(-1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 65, sharkparent.transform.localPosition.y + 15, 0);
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
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + -65, sharkparent.transform.localPosition.y + 15, 0);
        }
        else
        {
            poop[1].transform.localScale = new Vector3(-1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 65, sharkparent.transform.localPosition.y + 15, 0);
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
            // Taps at timer 0 to 2 pay a flat 10 and a tap at 4 pays 100, with no multiplier. A
            // tap at 3 only counts toward "FastFingers".
            poop1();
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = (10) + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));

        }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = (100) + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
    }

    /// <summary>
    /// Each poop starts its own copy; after the wait, the shark's full height returns unless
    /// compressBool is set.
    /// </summary>
    private IEnumerator poopeffecrShark(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        if (compressBool == false)
        {
            shark.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    private void Update()
    {
        // Schedules pooptime again once bg1 is showing after a cancel; the first tick comes a
        // second later.
        if (gm.bg1Screen.activeSelf && temp == false)
        {
            InvokeRepeating("pooptime", 1.0f, 1.0f);
            temp = true;
        }
    }
}
