/*
 * Pays coins in a five-second cycle for a shark on bg2Screen, with a drop shown and the shark
 * squashed briefly on ticks 2 and 4. Start launches the pooptime invoke at one-second intervals.
 * Each tick reads the toy flags from PlayerPrefs and adds toyMult or ten times toyMult to the
 * gameCoins string, then refreshes the coin label. Taps through sharkClick pay fixed sums based on
 * where timer stands. Showing any other listed screen cancels the invoke, and Update restarts it
 * the next time bg2Screen is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SharkPoop11 : MonoBehaviour
{
    /// <summary>
    /// Filled by Start. All later methods reach the screens and coin label through it.
    /// </summary>
    GameManager gm;
    /// <summary>
    /// Must have at least two entries, since poop1 and poop2 use indexes 0 and 1. The same holds
    /// for coins.
    /// </summary>
    public GameObject[] poop;
    public GameObject[] coins;
    /// <summary>
    /// Advanced once per tick and reset on tick 5, so it reads 0..4 whenever sharkClick sees it.
    /// </summary>
    int timer;
    public bool compressBool;
    public GameObject shark, sharkparent;
    double temptime;
    /// <summary>
    /// Set whenever an invoke is started and cleared when it is cancelled, keeping at most one
    /// invoke per pair of calls.
    /// </summary>
    bool temp;
    // Start is called before the first frame update
    void Start()
    {
        gm = (GameManager)FindObjectOfType(typeof(GameManager));
        // Setting temp keeps Update's first call from starting a second one.
        InvokeRepeating("pooptime", 1f, 1f);
        temp = true;
    }
    void pooptime()
    {
        timer += 1;
        float toyMult;
        // Example: with doublepoop set and specialfood not set, toyMult is 2000. With both set, it
        // is 4000.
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

        // Tick 2 only, since timer is an int.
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
            // The balance is read, increased and written back as text, so the stored value must
            // parse as a double. A stored "0" with no toys becomes "1000".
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
            // Ten times the base, so with no toys tick 4 adds 10000 and a whole cycle adds 11000.
            temptime = 10 * toyMult + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 5)
        {
            // The fifth tick only resets the count.
            timer = 0;
        }
        // Runs after any payout, so the cancelling tick may still have paid. Resetting scale
        // undoes a squash the coroutine may not get to restore.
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
        // The check is exact, so only x scale 1 places the drop 105 units left and 40 below the
        // parent. Any other value mirrors the drop and moves it 105 units right.
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[0].transform.localScale = new Vector3(1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 105, sharkparent.transform.localPosition.y - 40, 0);
        }
        else
        {
            poop[0].transform.localScale = new Vector3(-1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 105, sharkparent.transform.localPosition.y - 40, 0);
        } coins[0].transform.localScale = new Vector3(1, 1, 1);
    }
    public void poop2()
    {
        poop[1].SetActive(true);
        coins[1].SetActive(true);
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[1].transform.localScale = new Vector3(1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 105, sharkparent.transform.localPosition.y - 40, 0);
        }
        else
        {
            poop[1].transform.localScale = new Vector3(-1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 105, sharkparent.transform.localPosition.y - 40, 0);
        } coins[1].transform.localScale = new Vector3(1, 1, 1);
    }
    public void sharkClick()
    {
        PlayerPrefs.SetInt("FastFingers", PlayerPrefs.GetInt("FastFingers") + 1);
        // A tap on ticks 0 to 2 pays 1000 with the first drop, and a tap on tick 4 pays 10000 with
        // the second. On tick 3 a tap only counts toward FastFingers, and toyMult never applies to
        // taps.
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
        // Waits, then restores full height unless compressBool is true.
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
                // Restarts the cycle from timer 0, with the first tick one second later.
                InvokeRepeating("pooptime", 1f, 1f);
                temp = true;
            }
        }
       
    }
}
