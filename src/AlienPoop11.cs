/*
 * Runs a once-a-second, 21-tick cycle for a creature on bgAlien2Screen. On ticks 10 and 20 it
 * shows poop[0] or poop[1] with a coin, places the poop beside sharkparent, briefly squashes shark
 * and adds 100 to the "gameRubies" PlayerPrefs value. sharkAlienClick gives the same payout
 * between those ticks. When bgAlien1Screen or another listed screen is active, pooptime cancels
 * itself, and Update restarts it when bgAlien2Screen is shown again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AlienPoop11 : MonoBehaviour
{

    private GameManager gm;
    public GameObject[] poop;
    public GameObject[] coins;
    /// <summary>
    /// Counts ticks in the cycle, held between 0 and 21, and picks the drop for a click.
    /// </summary>
    private int timer;
    public GameObject shark;
    public GameObject sharkparent;
    private double temptime;
    private bool temp;

    void Start()
    {
        // Find GameManager instance
        gm = FindObjectOfType(typeof(GameManager)) as GameManager;
        // Ticks once a second, starting one second from now. temp is set with it, so Update starts
        // another repeat only after pooptime has cancelled this one.
        InvokeRepeating("pooptime", 1, 1f);
        temp = true;
    }

    void pooptime()
    {
        timer++;
        // With an int timer this is exactly 10. Only ticks 10 and 20 pay, each adding 100, and
        // tick 21 wraps the count to 0.
        if ((timer >= 10) && (timer < 11))
        {
            poop1();
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            if (gm.bgAlien2Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }
            // The number string is parsed, increased by 100 and saved again, so "41" becomes
            // "141". A value double.Parse cannot read throws.
            temptime = (100) + (double.Parse(PlayerPrefs.GetString("gameRubies")));
            PlayerPrefs.SetString("gameRubies", temptime.ToString());
            gm.gameRubiesLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubies"));
        }
        else if ((timer >= 20) && (timer < 21))
        {
            poop2();
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            if (gm.bgAlien2Screen.activeSelf)
            {
                StartCoroutine(poopeffecrShark(0.2f));
            }
            else
            {
                StopCoroutine("poopeffecrShark");
            }

            temptime = (100) + (double.Parse(PlayerPrefs.GetString("gameRubies")));
            PlayerPrefs.SetString("gameRubies", temptime.ToString());
            gm.gameRubiesLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubies"));
        }
        else if (timer >= 21)
        {
            timer = 0;
        }

        // Running after the payout means a cancelling tick at 10 or 20 still adds rubies first.
        if (gm.bg2Screen.activeSelf || gm.bg3Screen.activeSelf || gm.bg4Screen.activeSelf || gm.titansScreen.activeSelf || gm.bg1Screen.activeSelf || gm.bgAlien1Screen.activeSelf)
        {
            temp = false;
            CancelInvoke("pooptime");
            timer = 0;
            shark.transform.localScale = new Vector3(1f, 1f, 1f);
        }



    }

    void poop1()
    {
        poop[0].SetActive(true);
        coins[0].SetActive(true);
        // This is an exact comparison, so any x scale other than 1 mirrors the drop. With
        // sharkparent at (100,50), poop goes to (10,60,0), and mirrored to (190,60,0), above the
        // parent.
        if (sharkparent.transform.localScale.x == 1f)
        {
            poop[0].transform.localScale = new Vector3(1f, 1f, 1f);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + -90f, sharkparent.transform.localPosition.y + 10f, 0f);
        }
        else
        {
            poop[0].transform.localScale = new Vector3(-1f, 1f, 1f);
            poop[0].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 90f, sharkparent.transform.localPosition.y + 10f, 0f);
        }

        coins[0].transform.localScale = new Vector3(1f, 1f, 1f);
    }

    void poop2()
    {
        poop[1].SetActive(true);
        coins[1].SetActive(true);
        if (sharkparent.transform.localScale.x == 1f)
        {
            poop[1].transform.localScale = new Vector3(1f, 1f, 1f);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + -90f, sharkparent.transform.localPosition.y + 10f, 0f);
        }
        else
        {
            poop[1].transform.localScale = new Vector3(-1f, 1f, 1f);
            poop[1].transform.localPosition = new Vector3(sharkparent.transform.localPosition.x + 90f, sharkparent.transform.localPosition.y + 10f, 0f);
        }
        coins[1].transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void sharkAlienClick()
    {
        // Clicks at timer 0 to 9 drop poop[0], clicks at 11 to 20 drop poop[1], and both add 100.
        // A click at exactly 10 does nothing, and the restore coroutine always starts.
        if ((timer >= 0) && (timer < 10))
        {
            poop1();
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            StartCoroutine(poopeffecrShark(0.2f));
            temptime = (100) + (double.Parse(PlayerPrefs.GetString("gameRubies")));
            PlayerPrefs.SetString("gameRubies", temptime.ToString());
            gm.gameRubiesLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubies"));
        }
        else if ((timer >= 11) && (timer < 21))
        {
            poop2();
            shark.transform.localScale = new Vector3(1f, 0.8f, 1f);
            StartCoroutine(poopeffecrShark(0.2f));

            temptime = (100) + (double.Parse(PlayerPrefs.GetString("gameRubies")));
            PlayerPrefs.SetString("gameRubies", temptime.ToString());
            gm.gameRubiesLabel.text = gm.Calculations(PlayerPrefs.GetString("gameRubies"));
        }
    }

    /// <summary>
    /// Restores shark to scale (1,1,1) once waitTime seconds have passed.
    /// </summary>
    IEnumerator poopeffecrShark(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        shark.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        if ((gm.bgAlien2Screen.activeSelf) && (!temp))
        {
            // Restarts with timer already at 0, so the first payout is 10 ticks after the screen
            // reappears.
            InvokeRepeating("pooptime", 1, 1f);
            temp = true;
        }
    }
}
