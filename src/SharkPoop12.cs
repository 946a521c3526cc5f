/*
 * Handles a shark on bg2Screen that pays coins on a five-tick timer and on taps. Start launches
 * pooptime every second. pooptime advances timer, and on ticks 2 and 4 it shows the matching drop,
 * squashes the shark, adds toyMult-based coins to the gameCoins PlayerPrefs string and refreshes
 * the label through the GameManager found in Start. sharkClick uses the same timer to choose a
 * drop and pays fixed sums. When another listed screen is active, a tick cancels the invoke and
 * clears temp, and Update starts it again once bg2Screen is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SharkPoop12 : MonoBehaviour
{
    /// <summary>
    /// Looked up in Start. Every other method reads through it and fails if Start has not run.
    /// </summary>
    GameManager gm;
    /// <summary>
    /// poop1 shows index 0 and poop2 shows index 1. Both arrays need two entries.
    /// </summary>
    public GameObject[] poop;
    public GameObject[] coins;
    /// <summary>
    /// Tick counter, 0..4 between ticks because tick 5 resets it. sharkClick reads it to choose a
    /// drop.
    /// </summary>
    int timer;
    public bool compressBool;
    public GameObject shark, sharkparent;
    double temptime;
    /// <summary>
    /// Keeps Update from stacking invokes while one runs. It is cleared on cancel so a restart is
    /// possible.
    /// </summary>
    bool temp;
    // Start is called before the first frame update
    void Start()
    {
        gm = (GameManager)FindObjectOfType(typeof(GameManager));
        // temp is set with it, so Update adds no second invoke on first sight of bg2Screen.
        InvokeRepeating("pooptime", 1f, 1f);
        temp = true;
    }
    void pooptime()
    {
        timer += 1;
        float toyMult;
        // Example: with specialfood and doublepoop both set to 1, toyMult is 4000, so tick 2 pays
        // 4000 and tick 4 pays 40000.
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

        // timer is an int, so this is tick 2 alone.
        if (timer >= 2 && timer < 3)
        {
            poop1();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            if (gm.bg2Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            // Coins round-trip through a string. "250" plus 1000 with no toys stores "1250". The
            // value must parse as a double.
            temptime = toyMult + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            if (gm.bg2Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            // Tick 4 pays ten times toyMult, so a full cycle pays 11 times toyMult.
            temptime = 10 * toyMult + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 5)
        {
            // Tick 5 pays nothing and starts the cycle over, so drops come every five seconds.
            timer = 0;
        }
        // Because Start launches the invoke whatever screen is shown, a first tick under one of
        // these screens stops at timer 1 without paying. Clearing temp here is what lets Update
        // relaunch it.
        if (
          gm.bg1Screen.activeSelf ||
          gm.bg3Screen.activeSelf ||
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
        // Only an exact x scale of 1 uses the offset 55 units left and 80 below the parent. Any
        // other scale flips the drop and moves it 55 units right.
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[0].transform.localScale = new Vector3(1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 55, sharkparent.transform.localPosition.y - 80, 0);
        }
        else
        {
            poop[0].transform.localScale = new Vector3(-1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 55, sharkparent.transform.localPosition.y - 80, 0);
        } coins[0].transform.localScale = new Vector3(1, 1, 1);
    }
    public void poop2()
    {
        poop[1].SetActive(true);
        coins[1].SetActive(true);
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[1].transform.localScale = new Vector3(1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 55, sharkparent.transform.localPosition.y - 80, 0);
        }
        else
        {
            poop[1].transform.localScale = new Vector3(-1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 55, sharkparent.transform.localPosition.y - 80, 0);
        } coins[1].transform.localScale = new Vector3(1, 1, 1);
    }
    public void sharkClick()
    {
        PlayerPrefs.SetInt("FastFingers", PlayerPrefs.GetInt("FastFingers") + 1);
        // A tap pays 1000 on ticks 0 to 2 and 10000 on tick 4, with no toyMult. On tick 3 a tap
        // only bumps FastFingers. The screen is not checked.
        if (timer >= 0 && timer < 3)
        {
            poop1();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = 1000 + double.Parse(PlayerPrefs.GetString("gameCoins"));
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
        // Restores the shark's height after the delay unless compressBool holds it squashed.
        yield return new WaitForSeconds(waitTime);
        if (!compressBool)
        {
            shark.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (gm.bg2Screen.activeSelf)
        {
            if (!temp)
            {
                // Reached only after a cancel. The next tick follows one second later.
                InvokeRepeating("pooptime", 1f, 1f);
                temp = true;
            }
        }
    }
}
