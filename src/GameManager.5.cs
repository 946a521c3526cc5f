/*
 * Drives delayed screen switches and alien-ship departures through coroutines, refreshes tutorial
 * and unlock indicators from saved flags, lays out the upgrade tab list, runs a timed coin-fusion
 * bonus and formats large numbers as short label text. Almost all progress lives in PlayerPrefs.
 * Integer flags set to 1 mark a reached step, while the coin, per-second and diamond totals are
 * stored as strings and parsed again on each use. The same tiered chain of shark popup flags plus
 * tutorial7 decides both which upgrade items are listed (upgradeCommon) and when the upgrade
 * notify icon appears (tutorialReleated). The fusion timer passes the stored totals through
 * Calculations before writing them to the coin and per-second labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager : MonoBehaviour {
    /// <summary>
    /// Area backgrounds. Each Enlarge coroutine below turns on exactly one of the bg and alien
    /// screens and turns off the others, including titansScreen.
    /// </summary>
    public GameObject bg1Screen, bg2Screen, bg3Screen, bg4Screen, bgAlien1Screen, bgAlien2Screen;
    public GameObject titansScreen, titans, NewNarwhalPopup, alienAnimOne, alienAnimTwo, alienShip;
    public GameObject alienAnimOneAlien, alienAnimTwoAlien, alienShipAlien, sunObject;
    public GameObject levelindicatorCoins, DiamondMenu, earthset1Object, boxObject, SpeciesObject, gameSlider;
    public GameObject alienArrivePopup, AchivementPopupOkay;
    /// <summary>
    /// tutorialReleated hides titanNotifyIcon and alienNotifyIcon once tutorial15 and tutorial16
    /// are 1. It shows upgradeNotifyIcon once per upgrade tier reached.
    /// </summary>
    public GameObject alienNotifyIcon, titanNotifyIcon, titanSunPopup, upgradeNotifyIcon, fusionBarEffect;
    public GameObject gamehandspeciesTitanwaitclick, moreGamesPopup;
    public UILabel gameCoinLabel, gamePerSecondLabel;
    public UILabel achivementLabel, newNarwhalnameLabel;
    /// <summary>
    /// Counts atomicFusionTimerClick calls in the current fusion run. It is reset to 0 when the run
    /// ends.
    /// </summary>
    int atomicFusionTimer;
    /// <summary>
    /// alienshipeffect resets both of these when the ship departs, so another arrival can be
    /// counted from zero.
    /// </summary>
    public int alienshipCounter;
    public bool alienShipOnlyOnce;

    /// <summary>
    /// Images for the new-creature popup. Each Enlarge coroutine hides every entry and then shows
    /// one by fixed index, so the array needs at least 25 entries to reach index 24.
    /// </summary>
    public GameObject[] newPopupNaewhal;
    /// <summary>
    /// upgradeCommon uses indices 0 to 10, so this array needs at least 11 entries.
    /// </summary>
    public GameObject[] upgradeTabitems;

    /// <summary>
    /// Scratch value for Calculations: the digit count of the integer part of the last value it
    /// formatted. It is a field, so each call overwrites it.
    /// </summary>
    int calculatedvalue;

    /// <summary>
    /// After the delay, adds an AlienshipDepature component to alienShip and swaps the two alien
    /// animations back. It then clears alienshipCounter and alienShipOnlyOnce.
    /// </summary>
    IEnumerator alienshipeffect(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        alienShip.AddComponent<AlienshipDepature>();
        alienAnimOne.SetActive(true);
        alienAnimTwo.SetActive(false);
        alienshipCounter = 0;
        alienShipOnlyOnce = false;
    }
    /// <summary>
    /// Same departure as alienshipeffect, but for the alien-screen copies of the ship and
    /// animations. It does not touch alienshipCounter or alienShipOnlyOnce.
    /// </summary>
    IEnumerator alienshipEffectAliens(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        alienShipAlien.AddComponent<AlienshipDepature>();
        alienAnimOneAlien.SetActive(true);
        alienAnimTwoAlien.SetActive(false);
    }
    /// <summary>
    /// One-shot delayed call to Bg4ScreenClick. The tutorial18 flag is set right after, so later
    /// runs of this coroutine do nothing.
    /// </summary>
    IEnumerator Stareffect(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        // PlayerPrefs.GetInt returns 0 for a key that was never set, so a fresh save takes this
        // branch.
        if (PlayerPrefs.GetInt("tutorial18") == 0) {
            Bg4ScreenClick();
            PlayerPrefs.SetInt("tutorial18", 1);
        }
    }



    /// <summary>
    /// Saves 2 under sunObject, hides the sun, refreshes the indicators through CommonSlider and
    /// opens the titan sun popup. titanSunPopupClick continues from there.
    /// </summary>
    public void SunobjectClick() {
        PlayerPrefs.SetInt("sunObject", 2);
        sunObject.SetActive(false);
        CommonSlider();
        titanSunPopup.SetActive(true);
    }
    /// <summary>
    /// Closes the sun popup, refreshes the indicators again and then opens the titans area through
    /// titansClick.
    /// </summary>
    public void titanSunPopupClick() {
        titanSunPopup.SetActive(false);
        CommonSlider();
        titansClick();
    }

    /// <summary>
    /// After the delay, switches to bg2Screen and runs sharkScripts. It then opens the new-creature
    /// popup with its name, fires blastEffect and shows popup image 6.
    /// </summary>
    IEnumerator waitfor7Enlarge(float wait) {
        yield return new WaitForSeconds(wait);
        bg1Screen.SetActive(false);
        bg2Screen.SetActive(true);
        bg3Screen.SetActive(false);
        bg4Screen.SetActive(false);
        bgAlien1Screen.SetActive(false);
        bgAlien2Screen.SetActive(false);
        titansScreen.SetActive(false);
        sharkScripts();
        NewNarwhalPopup.SetActive(true);
        newNarwhalnameLabel.text = "Mrs Pukey Pie";
        blastEffect();

        // Hides every image first so that only the one chosen next stays visible, whatever an
        // earlier popup left on.
        for (int z = 0; z < newPopupNaewhal.Length; z++) {
            newPopupNaewhal[z].SetActive(false);
        }
        newPopupNaewhal[6].SetActive(true);
    }
    /// <summary>
    /// Same flow as waitfor7Enlarge, but it shows bg3Screen and popup image 12.
    /// </summary>
    IEnumerator waitfor13Enlarge(float wait) {
        yield return new WaitForSeconds(wait);
        bg1Screen.SetActive(false);
        bg2Screen.SetActive(false);
        bg3Screen.SetActive(true);
        bg4Screen.SetActive(false);
        bgAlien1Screen.SetActive(false);
        bgAlien2Screen.SetActive(false);
        titansScreen.SetActive(false);
        sharkScripts();
        NewNarwhalPopup.SetActive(true);
        newNarwhalnameLabel.text = "Crysis";
        blastEffect();

        for (int z = 0; z < newPopupNaewhal.Length; z++) {
            newPopupNaewhal[z].SetActive(false);
        }
        newPopupNaewhal[12].SetActive(true);
    }
    /// <summary>
    /// Same flow, but it shows bgAlien2Screen, runs alienScripts instead of sharkScripts and shows
    /// popup image 24.
    /// </summary>
    IEnumerator waitfor7AlienEnlarge(float wait) {
        yield return new WaitForSeconds(wait);
        bg1Screen.SetActive(false);
        bg2Screen.SetActive(false);
        bg3Screen.SetActive(false);
        bg4Screen.SetActive(false);
        bgAlien1Screen.SetActive(false);
        bgAlien2Screen.SetActive(true);
        titansScreen.SetActive(false);
        alienScripts();
        NewNarwhalPopup.SetActive(true);
        newNarwhalnameLabel.text = "Pukie Monster";
        blastEffect();
        for (int z = 0; z < newPopupNaewhal.Length; z++) {
            newPopupNaewhal[z].SetActive(false);
        }
        newPopupNaewhal[24].SetActive(true);
    }


    /// <summary>
    /// Called at every area switch and at launch: refreshes what the active screens and the unlocks
    /// show.
    /// </summary>
    void CommonSlider() {
        tutorialReleated();
    }

    /// <summary>
    /// Called once at launch, before CommonSlider: lays out the panel's item list.
    /// </summary>
    void OutfitItemCheckList() {
        upgradeCommon();
    }

    /// <summary>
    /// Opens the panel on its shop tab, as SpeciesClick opens the species tab.
    /// </summary>
    public void ShopClick() {
        // Shows the panel with only the shop scroll visible. Tab marker 2 is hidden while markers
        // 0, 1 and 3 are shown, and the titan and alien versions of the panel are closed.
        speciesUpgradeOutfitShop.SetActive(true);
        scrollSpecies.SetActive(false);
        scrollUpgrade.SetActive(false);
        scrollShop.SetActive(true);
        scrollOutfit.SetActive(false);
        tabsActiveDeactive[0].SetActive(true);
        tabsActiveDeactive[1].SetActive(true);
        tabsActiveDeactive[2].SetActive(false);
        tabsActiveDeactive[3].SetActive(true);
        scrollOutfitPreview.SetActive(false);
        speciesUpgradeOutfitShopTitans.SetActive(false);
        speciesUpgradeOutfitShopAlien.SetActive(false);
    }

    /// <summary>
    /// Syncs indicators and one-shot prompts with the saved flags. Most objects are only switched
    /// on here, never off, so an unlock stays visible once it happens. Each prompt writes its own
    /// flag right after showing, so it appears once.
    /// </summary>
    void tutorialReleated() {
        if (PlayerPrefs.GetInt("tutorial15") == 1) {
            titanNotifyIcon.SetActive(false);
        }
        if (PlayerPrefs.GetInt("tutorial16") == 1) {
            alienNotifyIcon.SetActive(false);
        }
        // SpeciesObject shows only after shark1Popup and only while no alien or titan screen is
        // active. levelindicatorCoins is turned on in both branches.
        if (PlayerPrefs.GetInt("shark1Popup") == 1 && !bgAlien1Screen.activeSelf && !bgAlien2Screen.activeSelf && !titansScreen.activeSelf) {
            SpeciesObject.SetActive(true);
            levelindicatorCoins.SetActive(true);
        } else {
            SpeciesObject.SetActive(false);
            levelindicatorCoins.SetActive(true);
        }
        // These unlocks depend on a single flag each and are never hidden again by this method.
        if (PlayerPrefs.GetInt("shark2Popup") == 1) {
            DiamondMenu.SetActive(true);
            earthset1Object.SetActive(true);
        }
        if (PlayerPrefs.GetInt("shark7Popup") == 1) {
            gameSlider.SetActive(true);
        }
        if (PlayerPrefs.GetInt("NarwhalDelivery1") == 1) {
            boxObject.SetActive(true);
        }
        // Tiered chain: each tier needs every flag of the tier below plus one more, and only the
        // highest tier met runs. Each tier has its own one-shot key (tutorial20 to 26). Example:
        // with only shark3Popup and tutorial7, the tutorial26 branch shows the icon. Once
        // shark6Popup is also 1, the tutorial25 branch shows it one more time.
        if (PlayerPrefs.GetInt("shark19Popup") == 1 && PlayerPrefs.GetInt("shark17Popup") == 1 && PlayerPrefs.GetInt("shark14Popup") == 1 && PlayerPrefs.GetInt("shark13Popup") == 1 && PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            if (PlayerPrefs.GetInt("tutorial20") == 0) {
                upgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial20", 1);
            }
        } else if (PlayerPrefs.GetInt("shark17Popup") == 1 && PlayerPrefs.GetInt("shark14Popup") == 1 && PlayerPrefs.GetInt("shark13Popup") == 1 && PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            if (PlayerPrefs.GetInt("tutorial21") == 0) {
                upgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial21", 1);
            }
        } else if (PlayerPrefs.GetInt("shark14Popup") == 1 && PlayerPrefs.GetInt("shark13Popup") == 1 && PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            if (PlayerPrefs.GetInt("tutorial22") == 0) {
                upgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial22", 1);
            }
        } else if (PlayerPrefs.GetInt("shark13Popup") == 1 && PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            if (PlayerPrefs.GetInt("tutorial23") == 0) {
                upgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial23", 1);
            }
        } else if (PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            if (PlayerPrefs.GetInt("tutorial24") == 0) {
                upgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial24", 1);
            }
        } else if (PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            if (PlayerPrefs.GetInt("tutorial25") == 0) {
                upgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial25", 1);
            }
        } else if (PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            if (PlayerPrefs.GetInt("tutorial26") == 0) {
                upgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial26", 1);
            }
        }
        // Shows the titan hint the first time this runs while titans is active, then marks
        // tutorial13 so it never shows again.
        if (titans.activeSelf && PlayerPrefs.GetInt("tutorial13") == 0) {
            gamehandspeciesTitanwaitclick.SetActive(true);
            PlayerPrefs.SetInt("tutorial13", 1);
        }

        // Requires gameDaimond to hold a number string. float.Parse throws on an empty or
        // non-numeric value, which would stop the rest of this method.
        if (float.Parse(PlayerPrefs.GetString("gameDaimond")) >= (100)) {
            PlayerPrefs.SetInt("achivement16", 1);
            // achivement16 is rewritten on every call while the total is at least 100. The popup
            // is guarded by the separate achive16 key, so it opens only once.
            if (PlayerPrefs.GetInt("achive16") == 0) {
                achivementLabel.text = "Precious";
                AchivementPopupOkay.SetActive(true);
                PlayerPrefs.SetInt("achive16", 1);
            }
        }

    }

    /// <summary>
    /// Activates the upgrade items unlocked by the highest tier met and stacks them down from y 0
    /// in steps of 90. Items outside the chosen tier are not deactivated here, so they keep
    /// whatever active state they already had. Tiers use the same flag chain as tutorialReleated.
    /// </summary>
    void upgradeCommon() {
        // Top tier: all eleven items, 0 to 10, at y 0 down to -900.
        if (PlayerPrefs.GetInt("shark19Popup") == 1 && PlayerPrefs.GetInt("shark17Popup") == 1 && PlayerPrefs.GetInt("shark14Popup") == 1 && PlayerPrefs.GetInt("shark13Popup") == 1 && PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            upgradeTabitems[0].SetActive(true);
            upgradeTabitems[0].transform.localPosition = new Vector3(0, 0, 0);
            upgradeTabitems[1].SetActive(true);
            upgradeTabitems[1].transform.localPosition = new Vector3(0, -90, 0);
            upgradeTabitems[2].SetActive(true);
            upgradeTabitems[2].transform.localPosition = new Vector3(0, -180, 0);
            upgradeTabitems[3].SetActive(true);
            upgradeTabitems[3].transform.localPosition = new Vector3(0, -270, 0);
            upgradeTabitems[4].SetActive(true);
            upgradeTabitems[4].transform.localPosition = new Vector3(0, -360, 0);
            upgradeTabitems[5].SetActive(true);
            upgradeTabitems[5].transform.localPosition = new Vector3(0, -450, 0);
            upgradeTabitems[6].SetActive(true);
            upgradeTabitems[6].transform.localPosition = new Vector3(0, -540, 0);
            upgradeTabitems[7].SetActive(true);
            upgradeTabitems[7].transform.localPosition = new Vector3(0, -630, 0);
            upgradeTabitems[8].SetActive(true);
            upgradeTabitems[8].transform.localPosition = new Vector3(0, -720, 0);
            upgradeTabitems[9].SetActive(true);
            upgradeTabitems[9].transform.localPosition = new Vector3(0, -810, 0);
            upgradeTabitems[10].SetActive(true);
            upgradeTabitems[10].transform.localPosition = new Vector3(0, -900, 0);
        } else if (PlayerPrefs.GetInt("shark17Popup") == 1 && PlayerPrefs.GetInt("shark14Popup") == 1 && PlayerPrefs.GetInt("shark13Popup") == 1 && PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {

            // Second tier: item 8 is left out, so items 9 and 10 move up one slot to -720 and
            // -810.
            upgradeTabitems[0].SetActive(true);
            upgradeTabitems[0].transform.localPosition = new Vector3(0, 0, 0);
            upgradeTabitems[1].SetActive(true);
            upgradeTabitems[1].transform.localPosition = new Vector3(0, -90, 0);
            upgradeTabitems[2].SetActive(true);
            upgradeTabitems[2].transform.localPosition = new Vector3(0, -180, 0);
            upgradeTabitems[3].SetActive(true);
            upgradeTabitems[3].transform.localPosition = new Vector3(0, -270, 0);
            upgradeTabitems[4].SetActive(true);
            upgradeTabitems[4].transform.localPosition = new Vector3(0, -360, 0);
            upgradeTabitems[5].SetActive(true);
            upgradeTabitems[5].transform.localPosition = new Vector3(0, -450, 0);
            upgradeTabitems[6].SetActive(true);
            upgradeTabitems[6].transform.localPosition = new Vector3(0, -540, 0);
            upgradeTabitems[7].SetActive(true);
            upgradeTabitems[7].transform.localPosition = new Vector3(0, -630, 0);
            upgradeTabitems[9].SetActive(true);
            upgradeTabitems[9].transform.localPosition = new Vector3(0, -720, 0);
            upgradeTabitems[10].SetActive(true);
            upgradeTabitems[10].transform.localPosition = new Vector3(0, -810, 0);
        } else if (PlayerPrefs.GetInt("shark14Popup") == 1 && PlayerPrefs.GetInt("shark13Popup") == 1 && PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            // Items 0 to 7 and then 9. Item 9 takes the slot at -720.
            upgradeTabitems[0].SetActive(true);
            upgradeTabitems[0].transform.localPosition = new Vector3(0, 0, 0);
            upgradeTabitems[1].SetActive(true);
            upgradeTabitems[1].transform.localPosition = new Vector3(0, -90, 0);
            upgradeTabitems[2].SetActive(true);
            upgradeTabitems[2].transform.localPosition = new Vector3(0, -180, 0);
            upgradeTabitems[3].SetActive(true);
            upgradeTabitems[3].transform.localPosition = new Vector3(0, -270, 0);
            upgradeTabitems[4].SetActive(true);
            upgradeTabitems[4].transform.localPosition = new Vector3(0, -360, 0);
            upgradeTabitems[5].SetActive(true);
            upgradeTabitems[5].transform.localPosition = new Vector3(0, -450, 0);
            upgradeTabitems[6].SetActive(true);
            upgradeTabitems[6].transform.localPosition = new Vector3(0, -540, 0);
            upgradeTabitems[7].SetActive(true);
            upgradeTabitems[7].transform.localPosition = new Vector3(0, -630, 0);
            upgradeTabitems[9].SetActive(true);
            upgradeTabitems[9].transform.localPosition = new Vector3(0, -720, 0);
        } else if (PlayerPrefs.GetInt("shark13Popup") == 1 && PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            // Items 0 to 6 and then 9 at -630.
            upgradeTabitems[0].SetActive(true);
            upgradeTabitems[0].transform.localPosition = new Vector3(0, 0, 0);
            upgradeTabitems[1].SetActive(true);
            upgradeTabitems[1].transform.localPosition = new Vector3(0, -90, 0);
            upgradeTabitems[2].SetActive(true);
            upgradeTabitems[2].transform.localPosition = new Vector3(0, -180, 0);
            upgradeTabitems[3].SetActive(true);
            upgradeTabitems[3].transform.localPosition = new Vector3(0, -270, 0);
            upgradeTabitems[4].SetActive(true);
            upgradeTabitems[4].transform.localPosition = new Vector3(0, -360, 0);
            upgradeTabitems[5].SetActive(true);
            upgradeTabitems[5].transform.localPosition = new Vector3(0, -450, 0);
            upgradeTabitems[6].SetActive(true);
            upgradeTabitems[6].transform.localPosition = new Vector3(0, -540, 0);
            upgradeTabitems[9].SetActive(true);
            upgradeTabitems[9].transform.localPosition = new Vector3(0, -630, 0);
        } else if (PlayerPrefs.GetInt("shark7Popup") == 1 && PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            // Items 3 and 5 are left out, so 4, 6 and 9 close the gaps at -270, -360 and -450.
            upgradeTabitems[0].SetActive(true);
            upgradeTabitems[0].transform.localPosition = new Vector3(0, 0, 0);
            upgradeTabitems[1].SetActive(true);
            upgradeTabitems[1].transform.localPosition = new Vector3(0, -90, 0);
            upgradeTabitems[2].SetActive(true);
            upgradeTabitems[2].transform.localPosition = new Vector3(0, -180, 0);
            upgradeTabitems[4].SetActive(true);
            upgradeTabitems[4].transform.localPosition = new Vector3(0, -270, 0);
            upgradeTabitems[6].SetActive(true);
            upgradeTabitems[6].transform.localPosition = new Vector3(0, -360, 0);
            upgradeTabitems[9].SetActive(true);
            upgradeTabitems[9].transform.localPosition = new Vector3(0, -450, 0);
        } else if (PlayerPrefs.GetInt("shark6Popup") == 1 && PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            // Example: items 0, 1 and 2 at 0, -90 and -180, and item 9 at -270.
            upgradeTabitems[0].SetActive(true);
            upgradeTabitems[0].transform.localPosition = new Vector3(0, 0, 0);
            upgradeTabitems[1].SetActive(true);
            upgradeTabitems[1].transform.localPosition = new Vector3(0, -90, 0);
            upgradeTabitems[2].SetActive(true);
            upgradeTabitems[2].transform.localPosition = new Vector3(0, -180, 0);
            upgradeTabitems[9].SetActive(true);
            upgradeTabitems[9].transform.localPosition = new Vector3(0, -270, 0);
        } else if (PlayerPrefs.GetInt("shark3Popup") == 1 && PlayerPrefs.GetInt("tutorial7") == 1) {
            // Items 0 to 2 only, at 0, -90 and -180.
            upgradeTabitems[0].SetActive(true);
            upgradeTabitems[0].transform.localPosition = new Vector3(0, 0, 0);
            upgradeTabitems[1].SetActive(true);
            upgradeTabitems[1].transform.localPosition = new Vector3(0, -90, 0);
            upgradeTabitems[2].SetActive(true);
            upgradeTabitems[2].transform.localPosition = new Vector3(0, -180, 0);
        } else if (PlayerPrefs.GetInt("tutorial7") == 1) {
            // Only tutorial7 met: item 1 alone, placed at the top slot.
            upgradeTabitems[1].SetActive(true);
            upgradeTabitems[1].transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Opens the alien arrival popup after the given delay. alienArrivePopupClose hides it again.
    /// </summary>
    IEnumerator waitforalienpopup(float wait) {
        yield return new WaitForSeconds(wait);
        alienArrivePopup.SetActive(true);
    }

    public void alienArrivePopupClose() {
        alienArrivePopup.SetActive(false);
    }

    /// <summary>
    /// Called repeatedly by name and stopped with CancelInvoke below. Each call adds the stored
    /// per-second value to the stored coins until the count passes AtomicFever. Example: with
    /// AtomicFever 3, calls 1 to 3 each add one per-second amount to the coins, and call 4 ends the
    /// run.
    /// </summary>
    void atomicFusionTimerClick() {
        atomicFusionTimer++;
        if (atomicFusionTimer <= PlayerPrefs.GetInt("AtomicFever")) {
            // Both values are read as strings and parsed as double, so the keys must hold number
            // strings. The sum is saved back as text.
            double a = double.Parse(PlayerPrefs.GetString("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("gameCoins"));
            PlayerPrefs.SetString("gameCoins", a.ToString());
            gameCoinLabel.text = Calculations(PlayerPrefs.GetString("gameCoins"));
            // The red per-second label and the bar effect mark a running fusion. The end branch
            // restores white and hides the bar.
            gamePerSecondLabel.color = new Color(1, 0, 0);
            fusionBarEffect.SetActive(true);

        } else {
            // End of the run: halves the stored per-second value and rewrites the label from it.
            double a = double.Parse(PlayerPrefs.GetString("gamePerSecondValue")) / 2;
            PlayerPrefs.SetString("gamePerSecondValue", a.ToString());
            // With Atuna1 set, the saved titanBonus text is appended as a percentage after the
            // rate.
            if (PlayerPrefs.GetInt("Atuna1") == 1) {
                gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec" + " + " +
                    PlayerPrefs.GetString("titanBonus") + " %";
            } else {
                gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec";
            }
            fusionBarEffect.SetActive(false);
            // Stops further invocations. The counter is then reset so the next run starts from 1,
            // and doublepoop is cleared to 0.
            CancelInvoke("atomicFusionTimerClick");
            gamePerSecondLabel.color = new Color(1, 1, 1);
            atomicFusionTimer = 0;
            PlayerPrefs.SetInt("doublepoop", 0);
        }
    }

    /// <summary>
    /// Shortens a number string by counting the digits of its integer part (any text before the
    /// first dot) and keeping at most its first four characters. A suffix names each group of three
    /// digits. Values with fewer than 4 or more than 39 integer digits come back unchanged.
    /// </summary>
    public string Calculations(string givenValue) {
        // Example: "1234.56" splits into "1234" and "56", so the digit count is 4. "987" has no
        // dot, so its full length, 3, is used.
        if (givenValue.Contains(".") == false) {
            calculatedvalue = givenValue.Length;
        } else {
            string[] split = givenValue.Split('.');
            calculatedvalue = split[0].Length;
        }

        // Every block below follows one pattern. At the lowest count of the group it prints one
        // digit, a dot and two more. At the middle count it prints two digits, a dot and two more.
        // At the highest count it prints three digits with no dot.
        if (calculatedvalue > 3 && calculatedvalue < 7) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            // Digits are copied, not rounded. Example: "1999" gives "1.99K", "12345" gives
            // "12.34K" and "123456" gives "123K".
            if (calculatedvalue == 4) {
                return (i[0] + "." + i[1] + i[2] + "K");
            } else if (calculatedvalue == 5) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "K");
            } else if (calculatedvalue == 6) {
                return (i[0] + i[1] + i[2] + "K");
            }
        }

        // Millions: "1234567" gives "1.23M" and "123456789" gives "123M".
        if (calculatedvalue > 6 && calculatedvalue < 10) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 7) {
                return (i[0] + "." + i[1] + i[2] + "M");
            } else if (calculatedvalue == 8) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "M");
            } else if (calculatedvalue == 9) {
                return (i[0] + i[1] + i[2] + "M");
            }
        }

        // Billions: 10 to 12 integer digits with the B suffix, for example "12345678901" gives
        // "12.34B".
        if (calculatedvalue > 9 && calculatedvalue < 13) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 10) {
                return (i[0] + "." + i[1] + i[2] + "B");
            } else if (calculatedvalue == 11) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "B");
            } else if (calculatedvalue == 12) {
                return (i[0] + i[1] + i[2] + "B");
            }
        }


        // Past billions, the suffixes combine: K, M and B are prefixed to one, two or three B's,
        // so each next three-digit group gets the next label in that sequence.
        if (calculatedvalue > 12 && calculatedvalue < 16) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 13) {
                return (i[0] + "." + i[1] + i[2] + "KB");
            } else if (calculatedvalue == 14) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "KB");
            } else if (calculatedvalue == 15) {
                return (i[0] + i[1] + i[2] + "KB");
            }
        }

        // 16 to 18 integer digits: MB suffix.
        if (calculatedvalue > 15 && calculatedvalue < 19) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 16) {
                return (i[0] + "." + i[1] + i[2] + "MB");
            } else if (calculatedvalue == 17) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "MB");
            } else if (calculatedvalue == 18) {
                return (i[0] + i[1] + i[2] + "MB");
            }
        }

        // 19 to 21 integer digits: BB suffix.
        if (calculatedvalue > 18 && calculatedvalue < 22) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 19) {
                return (i[0] + "." + i[1] + i[2] + "BB");
            } else if (calculatedvalue == 20) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "BB");
            } else if (calculatedvalue == 21) {
                return (i[0] + i[1] + i[2] + "BB");
            }
        }

        // 22 to 24 integer digits: KBB suffix.
        if (calculatedvalue > 21 && calculatedvalue < 25) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 22) {
                return (i[0] + "." + i[1] + i[2] + "KBB");
            } else if (calculatedvalue == 23) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "KBB");
            } else if (calculatedvalue == 24) {
                return (i[0] + i[1] + i[2] + "KBB");
            }
        }

        // 25 to 27 integer digits: MBB suffix.
        if (calculatedvalue > 24 && calculatedvalue < 28) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 25) {
                return (i[0] + "." + i[1] + i[2] + "MBB");
            } else if (calculatedvalue == 26) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "MBB");
            } else if (calculatedvalue == 27) {
                return (i[0] + i[1] + i[2] + "MBB");
            }
        }

        // 28 to 30 integer digits: BBB suffix.
        if (calculatedvalue > 27 && calculatedvalue < 31) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 28) {
                return (i[0] + "." + i[1] + i[2] + "BBB");
            } else if (calculatedvalue == 29) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "BBB");
            } else if (calculatedvalue == 30) {
                return (i[0] + i[1] + i[2] + "BBB");
            }
        }

        // 31 to 33 integer digits: KBBB suffix.
        if (calculatedvalue > 30 && calculatedvalue < 34) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 31) {
                return (i[0] + "." + i[1] + i[2] + "KBBB");
            } else if (calculatedvalue == 32) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "KBBB");
            } else if (calculatedvalue == 33) {
                return (i[0] + i[1] + i[2] + "KBBB");
            }
        }

        // 34 to 36 integer digits: MBBB suffix.
        if (calculatedvalue > 33 && calculatedvalue < 37) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 34) {
                return (i[0] + "." + i[1] + i[2] + "MBBB");
            } else if (calculatedvalue == 35) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "MBBB");
            } else if (calculatedvalue == 36) {
                return (i[0] + i[1] + i[2] + "MBBB");
            }
        }


        // 37 to 39 integer digits: BBBB, the largest suffix here.
        if (calculatedvalue > 36 && calculatedvalue < 40) {
            string[] i;
            i = new string[givenValue.Length];
            for (int j = 0; j < givenValue.Length; j++) {
                i[j] = givenValue[j].ToString();
            }
            if (calculatedvalue == 37) {
                return (i[0] + "." + i[1] + i[2] + "BBBB");
            } else if (calculatedvalue == 38) {
                return (i[0] + i[1] + "." + i[2] + i[3] + "BBBB");
            } else if (calculatedvalue == 39) {
                return (i[0] + i[1] + i[2] + "BBBB");
            }
        }
        // Reached for fewer than 4 or more than 39 integer digits. The input is returned as given.
        return (givenValue);
    }

    /// <summary>
    /// Opens the more-games popup. moreGamesPopupClose hides it, and each handler below opens one
    /// external page in the platform browser via Application.OpenURL.
    /// </summary>
    public void moreGamesClick() {
        moreGamesPopup.SetActive(true);
    }
    public void moreGamesPopupClose() {
        moreGamesPopup.SetActive(false);
    }
    public void moreGamesgamedev() {
        Application.OpenURL("http://moregames.example/gamedev");
    }
    public void moreGamesoil() {
        Application.OpenURL("http://moregames.example/oil");
    }
    public void moreGamestubetycoon() {
        Application.OpenURL("http://moregames.example/tubetycoon");
    }
    public void moreGamesdiamond() {
        Application.OpenURL("http://moregames.example/diamond");
    }
    public void moreGamessocialnetwork() {
        Application.OpenURL("http://moregames.example/socialnetwork");
    }
    public void moreGamespetpugs() {
        Application.OpenURL("http://moregames.example/petpugs");
    }
    public void moreGameshomeDesign() {
        Application.OpenURL("http://moregames.example/homedesign");
    }
    public void moreGamesCafe() {
        Application.OpenURL("http://moregames.example/cafe");
    }

}
