/*
 * Switches the view to the earth area, runs the timed box and pill deliveries, creates creatures
 * and reads merges each frame for the partial GameManager. earthClick hides the other screens,
 * bars and music and shows the earth ones; it also shows an interstitial unless ads were bought
 * off. bg1Screen itself comes on a second later through EarthActivate, which then refreshes the
 * cached creature script lists. Update checks the GameValue and GameValueAlien counts, updates the
 * PlayerPrefs tallies for a pair, and calls commonInstantiate or commonAlienInstantiate to make
 * the next kind at vectorBoxPosition. Every creation ends in commonSharpsResetValues, which zeroes
 * all merge counts, so a frame that makes a creature handles only that merge.
 */
using AudienceNetwork;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.Impl;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Coroutine: after wait seconds it shows titansScreen and refreshes the shared slider through
    /// CommonSlider.
    /// </summary>
    private System.Collections.IEnumerator titansActivate(float wait)
    {
        yield return new WaitForSeconds(wait);
        titansScreen.SetActive(true);
        CommonSlider();
    }
    public void earthClick()
    {
        // The switch runs when titansScreen is hidden, or when it is shown and "Atuna1" is 1. With
        // titansScreen shown and any other Atuna1 value the click does nothing.
        if (!titansScreen.activeSelf)
        {
            earth.SetActive(true);
            mars.SetActive(false);
            bg2Screen.SetActive(false);
            // bg1Screen is not turned on here; EarthActivate does it after 1 second. The warp
            // animation therefore plays before the earth background appears.
            StartCoroutine(EarthActivate(1.0f));
            bg3Screen.SetActive(false);
            bg4Screen.SetActive(false);
            bgAlien1Screen.SetActive(false);
            bgAlien2Screen.SetActive(false);


            CommonSlider();

            earthCoins.SetActive(true);
            marsCoins.SetActive(false);
            titans.SetActive(false);
            titansScreen.SetActive(false);
            sunsCoins.SetActive(false);

            alienBottomButtons.SetActive(false);
            earthBottomButtons.SetActive(true);
            titanBottomButtons.SetActive(false);

            earthbar.SetActive(true);
            alienbar.SetActive(false);
            titanbar.SetActive(false);

            SpeciesObject.SetActive(true);

            // Of the five music objects only index 1 stays active in the earth view.
            MusicClips[0].SetActive(false);
            MusicClips[1].SetActive(true);
            MusicClips[2].SetActive(false);
            MusicClips[3].SetActive(false);
            MusicClips[4].SetActive(false);

            sunobjectbool = false;

            sunObject.SetActive(false);
            
            warp.gameObject.SetActive(true);
            warp.GetComponent<UI2DSpriteAnimation>().Play();

            // Ads run only while "purchasednoadsSE" is 0. A missing key reads as 0, so a fresh
            // install shows ads.
            if (PlayerPrefs.GetInt("purchasednoadsSE") == 0)
            {

                // A ready AdMob interstitial is shown at once. Otherwise an Audience Network
                // interstitial is requested, and if that fails to load, a Unity Ads placement is
                // tried.
                if (Prime31.AdMob.isInterstitialReady())
                {
                    Prime31.AdMob.displayInterstitial();
                }
                else
                {

                    // The local and the interstitialAd field hold the same new ad. The callbacks
                    // below reach it through the field.
                    AudienceNetwork.InterstitialAd interstitialAd = new AudienceNetwork.InterstitialAd("YOUR_AUDIENCE_NETWORK_PLACEMENT_ID");
                    this.interstitialAd = interstitialAd;
                    this.interstitialAd.Register(this.gameObject);

                    // Set delegates to get notified on changes or when the user interacts with the ad.
                    interstitialAd.InterstitialAdDidLoad = (delegate ()
                    {
                        Debug.Log("Interstitial ad loaded.");
                        // The ad is shown from this callback as soon as loading finishes, not
                        // during earthClick itself.
                        this.interstitialAd.Show();
                    });
                    interstitialAd.InterstitialAdDidFailWithError = (delegate (string error)
                    {
                        Debug.Log("Interstitial ad failed to load with error: " + error);

                        // On a load failure the "dailygifts" placement is the last fallback. It is
                        // shown only if ready, with default ShowOptions.
                        if (Advertisement.IsReady("dailygifts"))
                        {
                            var options12 = new ShowOptions();
                            Advertisement.Show("dailygifts", options12);
                        }


                    });
                    interstitialAd.InterstitialAdWillLogImpression = (delegate ()
                    {
                        Debug.Log("Interstitial ad logged impression.");
                    });
                    interstitialAd.InterstitialAdDidClick = (delegate ()
                    {
                        Debug.Log("Interstitial ad clicked.");
                    });


                    // Initiate the request to load the ad.
                    this.interstitialAd.LoadAd();
                }
            }

        }
        else if (titansScreen.activeSelf && PlayerPrefs.GetInt("Atuna1") == 1)
        {
            // Same steps as the first branch, taken when titansScreen is open and Atuna1 is 1. A
            // change to one branch has to be made in both to keep the two paths alike.
            earth.SetActive(true);
            mars.SetActive(false);
            bg2Screen.SetActive(false);
            StartCoroutine(EarthActivate(1.0f));
            bg3Screen.SetActive(false);
            bg4Screen.SetActive(false);
            bgAlien1Screen.SetActive(false);
            bgAlien2Screen.SetActive(false);


            CommonSlider();

            earthCoins.SetActive(true);
            marsCoins.SetActive(false);
            titans.SetActive(false);
            titansScreen.SetActive(false);
            sunsCoins.SetActive(false);

            alienBottomButtons.SetActive(false);
            earthBottomButtons.SetActive(true);
            titanBottomButtons.SetActive(false);

            earthbar.SetActive(true);
            alienbar.SetActive(false);
            titanbar.SetActive(false);

            SpeciesObject.SetActive(true);
            MusicClips[0].SetActive(false);
            MusicClips[1].SetActive(true);
            MusicClips[2].SetActive(false);
            MusicClips[3].SetActive(false);
            MusicClips[4].SetActive(false);

            sunobjectbool = false;

            sunObject.SetActive(false);
            warp.gameObject.SetActive(true);
            warp.GetComponent<UI2DSpriteAnimation>().Play();
            // Same ad chain as the first branch: AdMob if ready, then Audience Network, then
            // "dailygifts" on a load failure.
            if (PlayerPrefs.GetInt("purchasednoadsSE") == 0)
            {

                if (Prime31.AdMob.isInterstitialReady())
                {
                    Prime31.AdMob.displayInterstitial();
                }
                else
                {

                    AudienceNetwork.InterstitialAd interstitialAd = new AudienceNetwork.InterstitialAd("YOUR_AUDIENCE_NETWORK_PLACEMENT_ID");
                    this.interstitialAd = interstitialAd;
                    this.interstitialAd.Register(this.gameObject);

                    // Set delegates to get notified on changes or when the user interacts with the ad.
                    interstitialAd.InterstitialAdDidLoad = (delegate ()
                    {
                        Debug.Log("Interstitial ad loaded.");
                        this.interstitialAd.Show();
                    });
                    interstitialAd.InterstitialAdDidFailWithError = (delegate (string error)
                    {
                        Debug.Log("Interstitial ad failed to load with error: " + error);

                        if (Advertisement.IsReady("dailygifts"))
                        {
                            var options12 = new ShowOptions();
                            Advertisement.Show("dailygifts", options12);
                        }


                    });
                    interstitialAd.InterstitialAdWillLogImpression = (delegate ()
                    {
                        Debug.Log("Interstitial ad logged impression.");
                    });
                    interstitialAd.InterstitialAdDidClick = (delegate ()
                    {
                        Debug.Log("Interstitial ad clicked.");
                    });


                    // Initiate the request to load the ad.
                    this.interstitialAd.LoadAd();
                }
            }
        }
    }

    /// <summary>
    /// Coroutine started by earthClick: after wait seconds it shows bg1Screen, refreshes the slider
    /// and calls sharkScripts. bg1Screen is turned on before sharkScripts because FindObjectsOfType
    /// skips inactive objects, so creatures parented under it would otherwise be left out of the
    /// lists.
    /// </summary>
    private System.Collections.IEnumerator EarthActivate(float wait)
    {
        yield return new WaitForSeconds(wait);
        bg1Screen.SetActive(true);
        CommonSlider();
        sharkScripts();
    }

    public void NewNarwhalPopupClose()
    {
        NewNarwhalPopup.SetActive(false);
        // Shows sunObject only once: after the kind-15 popup has been seen and while the
        // "sunObject" flag is still 0. The flag then stays 1.
        if (PlayerPrefs.GetInt("shark15Popup") == 1 && PlayerPrefs.GetInt("sunObject") == 0)
        {
            sunObject.SetActive(true);
            PlayerPrefs.SetInt("sunObject", 1);
        }

        // "sharkstats12" is raised by commonInstantiate(12), which makes kind 13, named "13". This
        // starts the alien ship tutorial once the first kind-13 creature exists and tutorial11 is
        // still 0.
        if (PlayerPrefs.GetInt("sharkstats12") >= 1 && PlayerPrefs.GetInt("tutorial11") == 0)
        {
            alienShip.SetActive(true);
            alienshipCounter = 58;
            StartCoroutine(waitforalienpopup(2.5f));
            // tutorial11 is set at once, before the 2.5 second wait ends, so closing the popup
            // again cannot start the tutorial a second time.
            PlayerPrefs.SetInt("tutorial11", 1);
        }
    }
    public void NewAlienNarwhalPopupClose()
    {
        alienNarwhalPopup.SetActive(false);
    }

    public void storePopupYesClick()
    {
        storePopUp.SetActive(false);
        // The prompt is hidden before the shop opens through ShopClick.
        ShopClick();
    }
    public void storePopupNoClick()
    {
        storePopUp.SetActive(false);
    }
    public void mergePopupClose()
    {
        mergePopup.SetActive(false);
        // The upgrade hand appears only after the first close. tutorial17 is set immediately while
        // the 0.5 second coroutine is still pending.
        if (PlayerPrefs.GetInt("tutorial17") == 0)
        {

            StartCoroutine(tutorialtoupgrade(0.5f));
            PlayerPrefs.SetInt("tutorial17", 1);
        }
    }
    public void holynarwhalPopupClose()
    {
        holynarwhalPopup.SetActive(false);
    }

    /// <summary>
    /// Coroutine: after wait seconds it shows the upgrade tutorial hand.
    /// </summary>
    private System.Collections.IEnumerator tutorialtoupgrade(float wait)
    {
        yield return new WaitForSeconds(wait);
        gamehandtutorialtoupgrade.SetActive(true);
    }

    public void NarwhalFullPopUpclose()
    {
        NarwhalFullPopUp.SetActive(false);
    }
    /// <summary>
    /// Advances the box delivery by one step per call once "NarwhalDeliveryFirstInstance" is 1.
    /// spawnBoxvalue counts calls and boxFill grows with it. When the count passes the interval
    /// NarwhalDelivery, a box is made under bg1Screen, "boxcount" rises and the count starts over.
    /// </summary>
    void spwanBox()
    {
        if (PlayerPrefs.GetInt("NarwhalDeliveryFirstInstance") == 1)
        {
            spawnBoxvalue++;
            // The bar only moves while "boxcount" is below 16. At 16 the count still rises but the
            // bar stays where it was.
            if (PlayerPrefs.GetInt("boxcount") < 16)
            {
                // Each factor is about 48 divided by the interval, so the y scale reaches about 48
                // when the count equals the interval. With NarwhalDelivery 8, four calls give 24
                // and eight give 48. Intervals outside 3 to 11 leave the bar unchanged.
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 11)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 4.36f, 1);
                }
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 10)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 4.8f, 1);
                }
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 9)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 5.33f, 1);
                }
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 8)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 6.0f, 1);
                }
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 7)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 6.86f, 1);
                }
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 6)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 8.0f, 1);
                }
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 5)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 9.6f, 1);
                }
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 4)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 12.0f, 1);
                }
                if (PlayerPrefs.GetInt("NarwhalDelivery") == 3)
                {
                    boxFill.transform.localScale = new Vector3(1, spawnBoxvalue * 16.0f, 1);
                }
            }

            // A box appears on the call after the bar fills, when the count exceeds the interval;
            // with 8, the ninth call spawns. If boxcount sat at 16, the count kept climbing, so
            // the first call after boxcount drops below 16 spawns at once.
            if ((spawnBoxvalue) > PlayerPrefs.GetInt("NarwhalDelivery") && PlayerPrefs.GetInt("boxcount") < 16)
            {

                GameObject box1 = (GameObject)Instantiate(box, transform.position, Quaternion.identity);


                box1.transform.parent = bg1Screen.transform;
                box1.transform.localScale = new Vector3(1, 1, 1);
                // The int Random.Range excludes its maximum, so x falls in -325 to 324 and y in
                // -200 to 274, in bg1Screen's local space.
                box1.transform.localPosition = new Vector3(Random.Range(-325, 325), Random.Range(-200, 275), 0);
                PlayerPrefs.SetInt("boxcount", (PlayerPrefs.GetInt("boxcount") + 1));

                // boxposition keeps the new box's x. spwanPill writes the same field for pills.
                boxposition = (int)box1.transform.localPosition.x;
                boxFill.transform.localScale = new Vector3(1, 0, 1);
                spawnBoxvalue = 0;


            }
        }
    }

    /// <summary>
    /// Same pattern as spwanBox for pills, with PillDelivery as the interval and the "onlyonepill"
    /// flag in place of the box limit. While the flag is 1 the count stops, and the bar keeps
    /// showing the frozen count.
    /// </summary>
    void spwanPill()
    {
        if (PlayerPrefs.GetInt("PillDeliveryFirstInstance") == 1)
        {
            if (PlayerPrefs.GetInt("onlyonepill") == 0)
            {
                spawnPillValue++;
            }
            // Factors are again about 48 divided by the interval; 60 gives 0.8, so after 60 calls
            // the y scale is 48. Intervals not listed leave the bar as it was.
            if (PlayerPrefs.GetInt("PillDelivery") == 120)
            {
                pillfill.transform.localScale = new Vector3(1, spawnPillValue * 0.4f, 1);
            }
            if (PlayerPrefs.GetInt("PillDelivery") == 100)
            {
                pillfill.transform.localScale = new Vector3(1, spawnPillValue * 0.48f, 1);
            }
            if (PlayerPrefs.GetInt("PillDelivery") == 90)
            {
                pillfill.transform.localScale = new Vector3(1, spawnPillValue * 0.53f, 1);
            }
            if (PlayerPrefs.GetInt("PillDelivery") == 80)
            {
                pillfill.transform.localScale = new Vector3(1, spawnPillValue * 0.6f, 1);
            }
            if (PlayerPrefs.GetInt("PillDelivery") == 70)
            {
                pillfill.transform.localScale = new Vector3(1, spawnPillValue * 0.68f, 1);
            }
            if (PlayerPrefs.GetInt("PillDelivery") == 60)
            {
                pillfill.transform.localScale = new Vector3(1, spawnPillValue * 0.8f, 1);
            }

            // Spawns on the call after the count passes the interval, and only while no pill is
            // out.
            if ((spawnPillValue) > PlayerPrefs.GetInt("PillDelivery") && PlayerPrefs.GetInt("onlyonepill") == 0)
            {
                // Picks one of pills[0] to pills[3]; the int Random.Range excludes 4.
                int i = Random.Range(0, 4);


                GameObject pill1 = (GameObject)Instantiate(pills[i], transform.position, Quaternion.identity);

                pill1.transform.parent = bg1Screen.transform;
                pill1.transform.localScale = new Vector3(1, 1, 1);
                pill1.transform.localPosition = new Vector3(Random.Range(-325, 325), Random.Range(-200, 275), 0);
                // Every pill gets the name "pill", whichever prefab it came from.
                pill1.name = "pill";
                boxposition = (int)pill1.transform.localPosition.x;
                pillfill.transform.localScale = new Vector3(1, 0, 1);
                // Setting "onlyonepill" to 1 stops both the count and further pills until the flag
                // is 0 again.
                PlayerPrefs.SetInt("onlyonepill", 1);
                spawnPillValue = 0;


            }
        }
    }

    /// <summary>
    /// Zeroes every merge count: 18 earth PlayerPrefs keys with GameValue and GameString 0 to 17,
    /// then the alien keys with GameValueAlien and GameStringAlien 0 to 11. Update treats a
    /// GameValue entry of 2 or more as a merge, so calling this after each creation stops the same
    /// counts from producing another creature.
    /// </summary>
    public void commonSharpsResetValues()
    {


        PlayerPrefs.SetInt("oneValue", 0);
        PlayerPrefs.SetInt("twoValue", 0);
        PlayerPrefs.SetInt("threeValue", 0);
        PlayerPrefs.SetInt("fourValue", 0);
        PlayerPrefs.SetInt("fiveValue", 0);
        PlayerPrefs.SetInt("sixValue", 0);
        PlayerPrefs.SetInt("sevenValue", 0);
        PlayerPrefs.SetInt("eightValue", 0);
        PlayerPrefs.SetInt("nineValue", 0);
        PlayerPrefs.SetInt("tenValue", 0);
        PlayerPrefs.SetInt("elevenValue", 0);
        PlayerPrefs.SetInt("tweleveValue", 0);
        PlayerPrefs.SetInt("thirteenValue", 0);
        PlayerPrefs.SetInt("fourteenValue", 0);
        PlayerPrefs.SetInt("fifteenValue", 0);
        PlayerPrefs.SetInt("sixteenValue", 0);
        PlayerPrefs.SetInt("seventeenValue", 0);
        PlayerPrefs.SetInt("eightteenValue", 0);



        GameValue[0] = 0;
        GameValue[1] = 0;
        GameValue[2] = 0;
        GameValue[3] = 0;
        GameValue[4] = 0;
        GameValue[5] = 0;
        GameValue[6] = 0;
        GameValue[7] = 0;
        GameValue[8] = 0;
        GameValue[9] = 0;
        GameValue[10] = 0;
        GameValue[11] = 0;
        GameValue[12] = 0;
        GameValue[13] = 0;
        GameValue[14] = 0;
        GameValue[15] = 0;
        GameValue[16] = 0;
        GameValue[17] = 0;
        GameString[0] = string.Empty;
        GameString[1] = string.Empty;
        GameString[2] = string.Empty;
        GameString[3] = string.Empty;
        GameString[4] = string.Empty;
        GameString[5] = string.Empty;
        GameString[6] = string.Empty;
        GameString[7] = string.Empty;
        GameString[8] = string.Empty;
        GameString[9] = string.Empty;
        GameString[10] = string.Empty;
        GameString[11] = string.Empty;
        GameString[12] = string.Empty;
        GameString[13] = string.Empty;
        GameString[14] = string.Empty;
        GameString[15] = string.Empty;
        GameString[16] = string.Empty;
        GameString[17] = string.Empty;





        PlayerPrefs.SetInt("oneAlienValue", 0);
        PlayerPrefs.SetInt("twoAlienValue", 0);
        PlayerPrefs.SetInt("threeAlienValue", 0);
        PlayerPrefs.SetInt("fourAlienValue", 0);
        PlayerPrefs.SetInt("fiveAlienValue", 0);
        PlayerPrefs.SetInt("sixAlienValue", 0);
        PlayerPrefs.SetInt("sevenAlienValue", 0);
        PlayerPrefs.SetInt("eightAlienValue", 0);
        PlayerPrefs.SetInt("nineAlienValue", 0);
        PlayerPrefs.SetInt("tenAlienValue", 0);
        PlayerPrefs.SetInt("elevenAlienValue", 0);



        GameValueAlien[0] = 0;
        GameValueAlien[1] = 0;
        GameValueAlien[2] = 0;
        GameValueAlien[3] = 0;
        GameValueAlien[4] = 0;
        GameValueAlien[5] = 0;
        GameValueAlien[6] = 0;
        GameValueAlien[7] = 0;
        GameValueAlien[8] = 0;
        GameValueAlien[9] = 0;
        GameValueAlien[10] = 0;
        GameValueAlien[11] = 0;
        GameStringAlien[0] = string.Empty;
        GameStringAlien[1] = string.Empty;
        GameStringAlien[2] = string.Empty;
        GameStringAlien[3] = string.Empty;
        GameStringAlien[4] = string.Empty;
        GameStringAlien[5] = string.Empty;
        GameStringAlien[6] = string.Empty;
        GameStringAlien[7] = string.Empty;
        GameStringAlien[8] = string.Empty;
        GameStringAlien[9] = string.Empty;
        GameStringAlien[10] = string.Empty;
        GameStringAlien[11] = string.Empty;


    }

    /// <summary>
    /// Makes a creature of kind value + 1 from sharks[value] at a random spot, with no merge behind
    /// it. The parent follows the kind: value 0-5 goes under bg1Screen, 6-11 under bg2Screen and
    /// 12-17 under bg3Screen. Unlike commonInstantiate, it leaves sharkstats alone and does not
    /// refresh the script lists.
    /// </summary>
    public void commonInstantiateAwake(int value)
    {
        GameObject shark1 = (GameObject)Instantiate(sharks[value], transform.position, Quaternion.identity);

        if (value >= 0 && value <= 5)
        {
            shark1.transform.parent = bg1Screen.transform;
            // Only first-area creatures add to "boxCountInst".
            PlayerPrefs.SetInt("boxCountInst", (PlayerPrefs.GetInt("boxCountInst") + 1));
        }
        if (value >= 6 && value <= 11)
        {
            shark1.transform.parent = bg2Screen.transform;
        }
        if (value >= 12 && value <= 17)
        {
            shark1.transform.parent = bg3Screen.transform;
        }

        // Assigning transform.parent keeps the world scale, so the local scale is set back to 1 to
        // match the parent screen.
        shark1.transform.localScale = new Vector3(1, 1, 1);
        shark1.transform.GetChild(0).localPosition = new Vector3(Random.Range(-325, 325), Random.Range(-200, 275), 0);
        // Root and first child both take the kind as their name; value 0 gives "1".
        shark1.name = (value + 1).ToString();
        shark1.transform.GetChild(0).name = (value + 1).ToString();
        commonSharpsResetValues();
    }

    /// <summary>
    /// Alien counterpart of commonInstantiateAwake. aliens[value] goes under bgAlien1Screen for 0-5
    /// and bgAlien2Screen for 6-11. Names carry a "1." prefix, so value 6 gives "1.7".
    /// </summary>
    void commonInstantiateAwakeAlien(int value)
    {
        GameObject alien = (GameObject)Instantiate(aliens[value], transform.position, Quaternion.identity);

        if (value >= 0 && value <= 5)
        {
            alien.transform.parent = bgAlien1Screen.transform;
        }
        if (value >= 6 && value <= 11)
        {
            alien.transform.parent = bgAlien2Screen.transform;
        }

        alien.transform.localScale = new Vector3(1, 1, 1);
        alien.transform.GetChild(0).localPosition = new Vector3(Random.Range(-325, 325), Random.Range(-200, 275), 0);
        alien.name = "1." + (value + 1).ToString();
        alien.transform.GetChild(0).name = "1." + (value + 1).ToString();
        commonSharpsResetValues();
    }
    /// <summary>
    /// Makes a merge result: sharks[value] is kind value + 1 and is placed at vectorBoxPosition,
    /// not at random. Update calls it with k, so a pair of kind 6 gives sharks[6], named "7", under
    /// bg2Screen. After naming, it clears all merge counts, calls commonShark, raises "sharkstats"
    /// + value and refreshes the script lists.
    /// </summary>
    public void commonInstantiate(int value)
    {
        GameObject shark1 = (GameObject)Instantiate(sharks[value], transform.position, Quaternion.identity);

        if (value >= 0 && value <= 5)
        {
            shark1.transform.parent = bg1Screen.transform;
        }
        if (value >= 6 && value <= 11)
        {
            shark1.transform.parent = bg2Screen.transform;
        }
        if (value >= 12 && value <= 17)
        {
            shark1.transform.parent = bg3Screen.transform;
        }

        shark1.transform.localScale = new Vector3(1, 1, 1);
        shark1.transform.GetChild(0).localPosition = vectorBoxPosition;
        shark1.name = (value + 1).ToString();
        shark1.transform.GetChild(0).name = (value + 1).ToString();
        commonSharpsResetValues();
        commonShark(value);
        // "sharkstats" is keyed by index, not by kind: the kind-7 creature in the example counts
        // under "sharkstats6".
        PlayerPrefs.SetInt("sharkstats" + value, PlayerPrefs.GetInt("sharkstats" + value) + 1);
        sharkScripts();

    }
    /// <summary>
    /// Refreshes the cached arrays of every Shark1 to Shark18 component in the scene.
    /// FindObjectsOfType returns only active objects, so creatures under a hidden screen are
    /// missing until a later call. Each call adds to mycount; on the 51st call alienAcquirShark is
    /// cleared and the count starts over.
    /// </summary>
    public void sharkScripts()
    {
        mycount++;
        myScriptObjectsShark1 = FindObjectsOfType(typeof(Shark1)) as Shark1[];
        myScriptObjectsShark2 = FindObjectsOfType(typeof(Shark2)) as Shark2[];
        myScriptObjectsShark3 = FindObjectsOfType(typeof(Shark3)) as Shark3[];
        myScriptObjectsShark4 = FindObjectsOfType(typeof(Shark4)) as Shark4[];
        myScriptObjectsShark5 = FindObjectsOfType(typeof(Shark5)) as Shark5[];
        myScriptObjectsShark6 = FindObjectsOfType(typeof(Shark6)) as Shark6[];
        myScriptObjectsShark7 = FindObjectsOfType(typeof(Shark7)) as Shark7[];
        myScriptObjectsShark8 = FindObjectsOfType(typeof(Shark8)) as Shark8[];
        myScriptObjectsShark9 = FindObjectsOfType(typeof(Shark9)) as Shark9[];
        myScriptObjectsShark10 = FindObjectsOfType(typeof(Shark10)) as Shark10[];
        myScriptObjectsShark11 = FindObjectsOfType(typeof(Shark11)) as Shark11[];
        myScriptObjectsShark12 = FindObjectsOfType(typeof(Shark12)) as Shark12[];
        myScriptObjectsShark13 = FindObjectsOfType(typeof(Shark13)) as Shark13[];
        myScriptObjectsShark14 = FindObjectsOfType(typeof(Shark14)) as Shark14[];
        myScriptObjectsShark15 = FindObjectsOfType(typeof(Shark15)) as Shark15[];
        myScriptObjectsShark16 = FindObjectsOfType(typeof(Shark16)) as Shark16[];
        myScriptObjectsShark17 = FindObjectsOfType(typeof(Shark17)) as Shark17[];
        myScriptObjectsShark18 = FindObjectsOfType(typeof(Shark18)) as Shark18[];
		if (mycount>50){
			alienAcquirShark=false;
			mycount=0;
		}
    }

    /// <summary>
    /// Alien merge result: aliens[value] is placed at vectorBoxPosition and named "1." + (value +
    /// 1). Then the merge counts are cleared, "alienstats" + value is raised and the alien script
    /// lists are refreshed. It has no commonShark step.
    /// </summary>
    public void commonAlienInstantiate(int value)
    {
        GameObject alien = (GameObject)Instantiate(aliens[value], transform.position, Quaternion.identity);
        if (value >= 0 && value <= 5)
        {
            alien.transform.parent = bgAlien1Screen.transform;
        }
        if (value >= 6 && value <= 11)
        {
            alien.transform.parent = bgAlien2Screen.transform;
        }


        alien.transform.localScale = new Vector3(1, 1, 1);
        alien.transform.GetChild(0).localPosition = vectorBoxPosition;
        alien.name = "1." + (value + 1).ToString();
        alien.transform.GetChild(0).name = "1." + (value + 1).ToString();
        commonSharpsResetValues();
        PlayerPrefs.SetInt("alienstats" + value, PlayerPrefs.GetInt("alienstats" + value) + 1);
        alienScripts();

    }

    /// <summary>
    /// Same as sharkScripts for Alien1 to Alien12, with its own counter mycountAlien and flag
    /// alienAcquirSharkAlien.
    /// </summary>
    void alienScripts()
    {
        mycountAlien++;
        myScriptObjectsAlien1 = FindObjectsOfType(typeof(Alien1)) as Alien1[];
        myScriptObjectsAlien2 = FindObjectsOfType(typeof(Alien2)) as Alien2[];
        myScriptObjectsAlien3 = FindObjectsOfType(typeof(Alien3)) as Alien3[];
        myScriptObjectsAlien4 = FindObjectsOfType(typeof(Alien4)) as Alien4[];
        myScriptObjectsAlien5 = FindObjectsOfType(typeof(Alien5)) as Alien5[];
        myScriptObjectsAlien6 = FindObjectsOfType(typeof(Alien6)) as Alien6[];
        myScriptObjectsAlien7 = FindObjectsOfType(typeof(Alien7)) as Alien7[];
        myScriptObjectsAlien8 = FindObjectsOfType(typeof(Alien8)) as Alien8[];
        myScriptObjectsAlien9 = FindObjectsOfType(typeof(Alien9)) as Alien9[];
        myScriptObjectsAlien10 = FindObjectsOfType(typeof(Alien10)) as Alien10[];
        myScriptObjectsAlien11 = FindObjectsOfType(typeof(Alien11)) as Alien11[];
        myScriptObjectsAlien12 = FindObjectsOfType(typeof(Alien12)) as Alien12[];
		if (mycountAlien>50){
			alienAcquirSharkAlien=false;
			mycountAlien=0;
		}
    }

    // Names of the earth creatures and aliens by kind, as statsClick shows them.
    static readonly string[] sharkNames = {
        "Mr Smiley Alpha", "Two Love", "Three Worries", "4 Love", "Penta Smile", "Mr Tumor",
        "Mrs Pukey Pie", "Mr Grin", "Mr Embarrsement", "Prankenstein", "Smirkenstein", "Handor Teeth Moji",
        "Crysis", "Angry Moji", "Joy", "Sleepy Head", "Mr P", "Mr Bawling"
    };
    /// <summary>
    /// Indexed by kind - 1 like sharkNames: Update shows alienNames[k] for the new kind k + 1.
    /// </summary>
    static readonly string[] alienNames = {
        "Smiley Alien", "Alieove", "Aloworries", "Hacy", "Tolheh", "Zrard",
        "Pukie Monster", "Halienrs", "Fitsbue", "Tongmoji", "Aliosmirk", "Confulian"
    };
    // Area counters of kinds 1-6, 7-12 and 13-18.
    static readonly string[] boxCounters = { "boxcount", "boxcount1", "boxcount2" };

    /// <summary>
    /// Reads a merge the triggers finished this frame: two creatures of kind k become one of kind
    /// k + 1 at vectorBoxPosition (two of kind 18 raise the level instead). Runs before the drag
    /// handlers clear the merge state on the release.
    /// </summary>
    void Update()
    {
        // GameValue[k - 1] counts touching kind-k creatures; 2 or more is a pair. A pair of kind 6
        // removes 2 from "shark6" and from "boxcount", makes sharks[6] named "7", and adds 1 to
        // "shark7" and "boxcount1".
        for (int k = 1; k <= 18; k++)
        {
            if (GameValue[k - 1] < 2)
            {
                continue;
            }
            PlayerPrefs.SetInt("shark" + k, PlayerPrefs.GetInt("shark" + k) - 2);
            // (k - 1) / 6 maps kinds 1-6 to boxcount, 7-12 to boxcount1 and 13-18 to boxcount2.
            string area = boxCounters[(k - 1) / 6];
            PlayerPrefs.SetInt(area, PlayerPrefs.GetInt(area) - 2);
            PlayerPrefs.SetInt("totalmerge", PlayerPrefs.GetInt("totalmerge") + 1);
            PlayerPrefs.SetInt("sharkmerge", PlayerPrefs.GetInt("sharkmerge") + 1);
            // The merge popup opens only on the first earth merge ever, when sharkmerge has just
            // become 1.
            if (PlayerPrefs.GetInt("sharkmerge") == 1)
            {
                mergePopup.SetActive(true);
            }

            // Kind 18 has no next kind. A pair gives a star, the kind-19 popup flag and the star
            // effect instead of a new creature.
            if (k == 18)
            {
                PlayerPrefs.SetInt("stars", PlayerPrefs.GetInt("stars") + 1);
                PlayerPrefs.SetInt("shark19Popup", 1);
                holynarwhalPopup.SetActive(true);
                StartCoroutine(Stareffect(1f));
                break;
            }

            // commonInstantiate clears GameValue, so this is the only merge read this frame.
            commonInstantiate(k);
            PlayerPrefs.SetInt("shark" + (k + 1), PlayerPrefs.GetInt("shark" + (k + 1)) + 1);
            // k / 6 is the area of the new kind k + 1: for k 6 that is 1, boxcount1.
            string nextArea = boxCounters[k / 6];
            PlayerPrefs.SetInt(nextArea, PlayerPrefs.GetInt(nextArea) + 1);

            // First-appearance handling runs once per kind, guarded by "shark<n>Popup". Kinds 7
            // and 13, the first kinds of bg2Screen and bg3Screen, get their own coroutines. Any
            // other kind gets the popup with sharkNames[k] and picture k, that is kind - 1.
            if (PlayerPrefs.GetInt("shark" + (k + 1) + "Popup") == 0)
            {
                if (k + 1 == 7)
                {
                    StartCoroutine(waitfor7Enlarge(1f));
                }
                else if (k + 1 == 13)
                {
                    StartCoroutine(waitfor13Enlarge(1f));
                }
                else
                {
                    newCreaturePopup(sharkNames[k], k);
                }
                PlayerPrefs.SetInt("shark" + (k + 1) + "Popup", 1);
            }
        }

        // Alien pairs are read the same way for kinds 1 to 11; a kind-12 pair is never merged
        // here. After an earth merge that made a creature these counts are already zero, so this
        // loop finds nothing in that frame.
        for (int k = 1; k <= 11; k++)
        {
            if (GameValueAlien[k - 1] < 2)
            {
                continue;
            }
            // The new alien is made before the tallies change. Its area follows k, so k 6 gives
            // aliens[6], named "1.7", under bgAlien2Screen.
            commonAlienInstantiate(k);
            PlayerPrefs.SetInt("alien" + k, PlayerPrefs.GetInt("alien" + k) - 2);
            PlayerPrefs.SetInt("alien" + (k + 1), PlayerPrefs.GetInt("alien" + (k + 1)) + 1);
            PlayerPrefs.SetInt("totalmerge", PlayerPrefs.GetInt("totalmerge") + 1);

            // The rate is a number kept as a PlayerPrefs string. Each merge adds "alienBenifit" +
            // k to it; "10" plus "2.5" gives "12.5", which is saved back and shown through
            // Calculations.
            double rate = double.Parse(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + double.Parse(PlayerPrefs.GetString("alienBenifit" + k));
            PlayerPrefs.SetString("gameRubiesPerSecondValue", rate.ToString());
            gameRubiesPerSecondLabel.text = Calculations(PlayerPrefs.GetString("gameRubiesPerSecondValue")) + " Emeralds/Min";

            if (PlayerPrefs.GetInt("alien" + (k + 1) + "Popup") == 0)
            {
                if (k + 1 == 7)
                {
                    StartCoroutine(waitfor7AlienEnlarge(1f));
                }
                else
                {
                    // Alien pictures follow the 18 earth ones at 18 + k, so the new kind 2 (k 1)
                    // uses picture 19.
                    newCreaturePopup(alienNames[k], 18 + k);
                }
                PlayerPrefs.SetInt("alien" + (k + 1) + "Popup", 1);
            }
        }

        // The alien-area ship leaves once after a gift.
        if (alienshipEffectAlien)
        {
            // The flag is cleared right after, so each time it is set the coroutine starts only
            // once.
            StartCoroutine(alienshipEffectAliens(1f));
            alienshipEffectAlien = false;
        }
    }

    /// <summary>
    /// The new-creature popup of a first appearance: the name, the blast and only that creature's
    /// picture.
    /// </summary>
    void newCreaturePopup(string creatureName, int picture)
    {
        // The popup and its name are set before the pictures change. picture must be a valid index
        // into newPopupNaewhal.
        NewNarwhalPopup.SetActive(true);
        newNarwhalnameLabel.text = creatureName;
        blastEffect();
        // All pictures are turned off first so that only the requested one stays visible.
        for (int z = 0; z < newPopupNaewhal.Length; z++)
        {
            newPopupNaewhal[z].SetActive(false);
        }
        newPopupNaewhal[picture].SetActive(true);
    }
}
