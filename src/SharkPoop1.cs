/*
 * Runs a five-tick drop-and-pay cycle for one shark while bg1Screen is shown. Update starts a
 * once-a-second pooptime invoke the first time it sees bg1Screen active, and temp stops it from
 * stacking a second invoke. On ticks 2 and 4 pooptime shows a drop, squashes the shark briefly and
 * adds coins to the gameCoins PlayerPrefs string. sharkClick pays for a tap and uses the same
 * timer to choose the drop. If any other listed screen is active, a tick cancels the invoke and
 * resets timer, scale and temp, so Update can restart it when bg1Screen returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SharkPoop1 : MonoBehaviour
{
    /// <summary>
    /// Set once in Start. Every tick, tap and Update call reads screens and the coin label through
    /// it, so Start must run before any of them.
    /// </summary>
    GameManager gm;
    /// <summary>
    /// poop1 uses index 0 and poop2 uses index 1, so this array and coins each need at least two
    /// entries.
    /// </summary>
    public GameObject[] poop;
    public GameObject[] coins;
    /// <summary>
    /// Counts seconds for pooptime. Tick 5 resets it, so between ticks it stays in 0..4, and
    /// sharkClick reads it to pick a drop.
    /// </summary>
    int timer;
    /// <summary>
    /// While true, the coroutine leaves the shark at 0.8 height instead of restoring it.
    /// </summary>
    public bool compressBool;
    public GameObject shark,sharkparent;
    double temptime;
    /// <summary>
    /// True while a pooptime invoke is running. It is the only thing that stops Update from adding
    /// another invoke every frame.
    /// </summary>
    bool temp;
    // Start is called before the first frame update
    void Start()
    {
        gm = (GameManager)FindObjectOfType(typeof(GameManager));
    }
    void pooptime()
    {
        timer += 1;
       
        float toyMult;
        // Example: with both keys set to 1, toyMult is 4 and a drop pays 4 coins. doublepoop alone
        // gives 2. specialfood alone gives 1.
        if (PlayerPrefs.GetInt("specialfood") == 1 && PlayerPrefs.GetInt("doublepoop") == 1)
        {
            toyMult = 4;
        }
        else if (PlayerPrefs.GetInt("doublepoop") == 1)
        {
            toyMult = 2;
        }
        else
        {
            toyMult = 1;
        }
        
        // timer is an int, so this matches tick 2 only. Ticks 1 and 3 pay nothing.
        if (timer >= 2 && timer < 3)
        {
            poop1();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            if (gm.bg1Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            // Coins are stored as text. With toyMult 4 and a stored "100", this writes "104". The
            // key must hold text that double.Parse accepts.
            temptime = (1 * toyMult) + double.Parse(PlayerPrefs.GetString("gameCoins"));

            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
            
        }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            if (gm.bg1Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            temptime = (1 * toyMult) + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }
        else if (timer >= 5)
        {
            // On tick 5 nothing is paid and the cycle restarts, so two drops land every five
            // seconds.
            timer = 0;
        }
        // This runs after the payout, so a tick can still pay before the cycle stops. Clearing
        // temp lets Update restart the invoke.
        if (
            gm.bg2Screen.activeSelf ||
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
        // The comparison is exact. Any x scale other than 1, such as -1, takes the mirrored
        // branch, which flips the drop and puts it 41 units to the other side.
        if (sharkparent.transform.localScale.x == 1)
        {
            poop[0].transform.localScale = new Vector3(1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 41, sharkparent.transform.localPosition.y - 32, 0);
        }
        else
        {
            poop[0].transform.localScale = new Vector3(-1, 1, 1);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 41, sharkparent.transform.localPosition.y - 32, 0);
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
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 41, sharkparent.transform.localPosition.y - 32, 0);
        }
        else
        {
            poop[1].transform.localScale = new Vector3(-1, 1, 1);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x - 41, sharkparent.transform.localPosition.y - 32, 0);
        } coins[1].transform.localScale = new Vector3(1, 1, 1);
    }
    public void sharkClick()
    {
        PlayerPrefs.SetInt("FastFingers", PlayerPrefs.GetInt("FastFingers") + 1);
        // A tap on ticks 0 to 2 shows the first drop and a tap on tick 4 the second. On tick 3 a
        // tap only counts toward FastFingers. A tap always pays 1 coin without toyMult and does
        // not check which screen is shown.
        if (timer >= 0 && timer < 3)
        {
            poop1();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = 1 + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));

        }
        else if (timer >= 4 && timer < 5)
        {
            poop2();
            shark.transform.localScale = new Vector3(1, 0.8f, 1);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = 1 + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", temptime.ToString());
            gm.gameCoinLabel.text = gm.Calculations(PlayerPrefs.GetString("gameCoins"));
        }

        
    }
    IEnumerator poopeffecrShark(float waitTime)
    {
        // Restores full height once waitTime has passed, unless compressBool is holding the
        // squash.
        yield return new WaitForSeconds(waitTime);
        if (!compressBool)
        {
            shark.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (gm.bg1Screen.activeSelf)
        {
            if (!temp)
            {
                // The first tick comes one second after this call, then one every second.
                InvokeRepeating("pooptime", 1f, 1f);
                temp = true;
            }
        }
      
    }
}
