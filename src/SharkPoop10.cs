/*
 * Runs a five-tick drop-and-pay cycle for a shark shown on bg2Screen, with payouts in the
 * thousands. Start launches the once-a-second pooptime invoke straight away, and Update relaunches
 * it only after a cancel has cleared temp. pooptime pays toyMult on tick 2 and ten times toyMult
 * on tick 4 into the gameCoins PlayerPrefs string, and shows a drop and a brief squash each time.
 * sharkClick pays fixed sums for a tap, chosen by the current timer. If any other listed screen is
 * active, a tick cancels the invoke and resets timer, scale and temp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SharkPoop10 : MonoBehaviour
{
    /// <summary>
    /// Found in Start. pooptime, sharkClick and Update all depend on it, so they cannot run before
    /// Start.
    /// </summary>
    GameManager gm;
    /// <summary>
    /// Entries 0 and 1 are used by poop1 and poop2. The coins array needs the same two entries.
    /// </summary>
    public GameObject[] poop;
    public GameObject[] coins;
    /// <summary>
    /// Ticks since the cycle began, reset on tick 5. sharkClick also reads it, so taps and ticks
    /// share one phase.
    /// </summary>
    int timer;
    public bool compressBool;
    public GameObject shark, sharkparent;
    double temptime;
    /// <summary>
    /// Marks a running invoke so Update adds no second one. The screen check in pooptime clears it.
    /// </summary>
    bool temp;
    // Start is called before the first frame update
    void Start()
    {
        gm = (GameManager)FindObjectOfType(typeof(GameManager));
        // Also started here. temp is set with it, so Update starts no second invoke until another
        // screen cancels this one.
        InvokeRepeating("pooptime", 1f, 1f);
        temp = true;
    }
    void pooptime()
    {
        timer += 1;
        float toyMult;
        // Base payout is 1000. doublepoop doubles it, and doublepoop together with specialfood
        // gives 4000. specialfood alone leaves it at 1000.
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

        // timer is an int, so only tick 2 lands here.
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
            // Example with no toys: a stored "500" becomes "1500". The stored value must parse as
            // a double.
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
            // The second drop pays ten times the base. With doublepoop alone, 10 * 2000 adds
            // 20000, so a full cycle pays 11 times toyMult.
            temptime = 10 * toyMult + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 5)
        {
            // Tick 5 pays nothing and restarts the count, so a cycle lasts five seconds.
            timer = 0;
        }
        // bg2Screen is not in this list. Because Start launches the invoke whatever screen is
        // shown, the first tick with one of these screens active reaches timer 1, pays nothing and
        // cancels.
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
        // Only an x scale of exactly 1 takes this branch. The drop then sits 50 units left and 20
        // below the parent, and any other scale mirrors it 50 units to the right.
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[0].transform.localScale = new Vector3(1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 50, sharkparent.transform.localPosition.y - 20, 0);
        }
        else
        {
            poop[0].transform.localScale = new Vector3(-1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 50, sharkparent.transform.localPosition.y - 20, 0);
        }coins[0].transform.localScale = new Vector3(1, 1, 1);
    }
    public void poop2()
    {
        poop[1].SetActive(true);
        coins[1].SetActive(true);
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[1].transform.localScale = new Vector3(1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 50, sharkparent.transform.localPosition.y - 20, 0);
        }
        else
        {
            poop[1].transform.localScale = new Vector3(-1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 50, sharkparent.transform.localPosition.y - 20, 0);
        } coins[1].transform.localScale = new Vector3(1, 1, 1);
    }
    public void sharkClick()
    {
        PlayerPrefs.SetInt("FastFingers", PlayerPrefs.GetInt("FastFingers") + 1);
        // A tap pays a flat 1000 on ticks 0 to 2 and 10000 on tick 4, ignoring toyMult. On tick 3
        // a tap only adds to FastFingers. Taps do not check the active screen.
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
        // After the delay the shark returns to full height, unless compressBool keeps it squashed.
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
                // Reached only after a cancel has set temp to false. The first new tick comes one
                // second later.
                InvokeRepeating("pooptime", 1f, 1f);
                temp = true;
            }
        }
     
    }
}
