/*
 * Pays coins on a five-tick cycle for a shark on bg3Screen. Start launches pooptime once a second.
 * On ticks 2 and 4 pooptime shows a drop and squashes the shark briefly, and both ticks add ten
 * times toyMult to the gameCoins PlayerPrefs string. sharkClick pays a flat 10000 for a tap on
 * either drop tick range. If any other listed screen is active, a tick cancels the invoke and
 * resets timer, scale and temp, and Update restarts it once bg3Screen is active again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SharkPoop13 : MonoBehaviour
{
    /// <summary>
    /// Set in Start and needed by every tick, tap and frame.
    /// </summary>
    GameManager gm;
    /// <summary>
    /// Indexes 0 and 1 are shown by poop1 and poop2, so both arrays need two entries.
    /// </summary>
    public GameObject[] poop;
    public GameObject[] coins;
    /// <summary>
    /// Counts ticks, reset on tick 5. sharkClick reads it to choose which drop to show.
    /// </summary>
    int timer;
    /// <summary>
    /// The coroutine in this class restores scale whatever this holds.
    /// </summary>
    public bool compressBool;
    public GameObject shark, sharkparent;
    double temptime;
    /// <summary>
    /// Stops Update from starting another invoke while one runs. It is cleared when a tick cancels.
    /// </summary>
    bool temp;
    // Start is called before the first frame update
    void Start()
    {
        gm = (GameManager)FindObjectOfType(typeof(GameManager));
        // temp is set with it, so Update adds no second invoke when bg3Screen is first active.
        InvokeRepeating("pooptime", 1f, 1f);
        temp = true;
    }
    void pooptime()
    {
        timer += 1;
        float toyMult;
        // Example: with doublepoop alone, toyMult is 2000 and each drop tick adds 20000.
        if (PlayerPrefs.GetInt("specialfood") == 1 && PlayerPrefs.GetInt("doublepoop") == 1)
        {
            toyMult = 4000;
        }
        else if (PlayerPrefs.GetInt("doublepoop") == 1)
        {
            toyMult = 2000;
        }
        else
        {
            toyMult = 1000;
        }

        // timer is an int, so only tick 2 matches.
        if (timer >= 2 && timer < 3)
        {
            poop1();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            if (gm.bg3Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            // Both drop ticks add ten times toyMult, so with no toys a stored "0" becomes "10000"
            // here and a full cycle adds 20000. The stored value must parse as a double.
            temptime = 10 * toyMult + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            if (gm.bg3Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            temptime = 10 * toyMult + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 5)
        {
            // Tick 5 only resets the count.
            timer = 0;
        }
        // bg3Screen is the one screen left out of this list. Because Start launches the invoke
        // whatever screen is shown, a first tick elsewhere reaches timer 1, pays nothing and
        // cancels.
        if (
        gm.bg1Screen.activeSelf ||
        gm.bg2Screen.activeSelf ||
        gm.bg4Screen.activeSelf ||
        gm.titansScreen.activeSelf ||
        gm.bgAlien1Screen.activeSelf ||
        gm.bgAlien2Screen.activeSelf)
        {
            temp = false;
            CancelInvoke("pooptime");
            timer = 0;
            shark.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    public void poop1()
    {
        poop[0].SetActive(true);
        coins[0].SetActive(true);
        // The match is exact. Only x scale 1 puts the drop 65 units left at the parent's height.
        // Any other value flips it and moves it 65 units right.
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[0].transform.localScale = new Vector3(1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 65, sharkparent.transform.localPosition.y, 0);
        }
        else
        {
            poop[0].transform.localScale = new Vector3(-1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 65, sharkparent.transform.localPosition.y, 0);
        } coins[0].transform.localScale = new Vector3(1, 1, 1);
    }
    public void poop2()
    {
        poop[1].SetActive(true);
        coins[1].SetActive(true);
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[1].transform.localScale = new Vector3(1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 65, sharkparent.transform.localPosition.y, 0);
        }
        else
        {
            poop[1].transform.localScale = new Vector3(-1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 65, sharkparent.transform.localPosition.y, 0);
        } coins[1].transform.localScale = new Vector3(1, 1, 1);
    }
    public void sharkClick()
    {
        PlayerPrefs.SetInt("FastFingers", PlayerPrefs.GetInt("FastFingers") + 1);
        // Both tap ranges pay 10000 without toyMult, on ticks 0 to 2 and on tick 4. On tick 3 a
        // tap only counts toward FastFingers.
        if (timer >= 0 && timer < 3)
        {
            poop1();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = 10000 + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = 10000 + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
    }
    IEnumerator poopeffecrShark(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Unlike the tick squash, this restore does not consult compressBool.
        shark.transform.localScale = new Vector3(1, 1, 1);
    }
    // Update is called once per frame
    void Update()
    {
        if (gm.bg3Screen.activeSelf)
        {
            if (!temp)
            {
                // Runs only after a cancel. The next tick comes one second later, starting from
                // timer 0.
                InvokeRepeating("pooptime", 1f, 1f);
                temp = true;
            }
        }
      
    }
}
