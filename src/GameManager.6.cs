/*
 * Handles a set of player actions for the game manager: a diamond reward animation, the alien
 * section's shop and upgrade tabs, a five-step alien egg quality upgrade, egg buying, in-app
 * purchases with restore, and the timed spawning and toggling of magnets on three background
 * screens. Currencies and progress live in PlayerPrefs. Coin, ruby and diamond amounts are stored
 * as numeric strings that each method parses with double.Parse, changes and writes back before it
 * refreshes the matching label through Calculations. AlienEggQualityCoinsClick rewrites the stored
 * upgrade price and description strings after each purchase, and the tab handlers read those
 * strings to show the next step. Purchase handlers show a loading popup, start an IAP call, grant
 * the reward inside its callback and hide the popup on either outcome.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Prime31;
using Random = UnityEngine.Random;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Starts the reward chain: this hides the confirm popup, plays the diamond animation for 0.98
    /// s, then hands off to waitforDiamond, which credits the diamond.
    /// </summary>
    public void AchivementPopupOkayClick()
    {
        AchivementPopupOkay.SetActive(false);
        diamondAnimation.SetActive(true);
        StartCoroutine(waitforDiamondAni(.98f));
    }

    /// <summary>
    /// Keeps the animation visible for the given wait, then hides it before the diamond is
    /// credited, so the counter changes only after the animation ends.
    /// </summary>
    IEnumerator waitforDiamondAni(float wait)
    {
        yield return new WaitForSeconds(wait);
        diamondAnimation.SetActive(false);
        StartCoroutine(waitforDiamond(.25f));
    }

    /// <summary>
    /// The diamond is added before the wait, so the label updates at once. The wait only times the
    /// scale pulse, and the sound plays when the icon returns to normal size.
    /// </summary>
    IEnumerator waitforDiamond(float wait)
    {
        // Diamonds are a numeric string, so the key must already hold a parsable number. For
        // example, "12" becomes 13 and is written back as "13".
        double tempDiamond = double.Parse(PlayerPrefs.GetString("gameDaimond")) + 1;

        PlayerPrefs.SetString("gameDaimond", tempDiamond.ToString());
        gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));
        // A 5% enlargement held for the wait gives a short pulse on the diamond icon.
        Diamond.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        yield return new WaitForSeconds(wait);
        Diamond.transform.localScale = new Vector3(1f, 1f, 1f);
        audio.PlayOneShot(IngameAudios[6]);
    }
    /// <summary>
    /// Opens the alien panel on its upgrade tab and hides the other two species panels. It then
    /// picks the coin or diamond price icon from the upgrade step counter and fills the price and
    /// description labels from the strings that AlienEggQualityCoinsClick stores.
    /// </summary>
    public void alienUpgradeClick()
    {
        speciesUpgradeOutfitShopAlien.SetActive(true);
        scrollUpgradeAlien.SetActive(true);
        scrollShopAlien.SetActive(false);
        AlientabsActiveDeactive[1].SetActive(true);
        AlientabsActiveDeactive[0].SetActive(false);
        speciesUpgradeOutfitShopTitans.SetActive(false);
        speciesUpgradeOutfitShop.SetActive(false);
        AlienupgradeNotifyIcon.SetActive(false);
        // Steps 0 to 2 are paid in rubies and shown with the coin-style price, and steps 3 to 4
        // are paid in diamonds. Any other value, in practice 5 after the last purchase, hides both
        // price icons.
        if (PlayerPrefs.GetInt("AlienEggQualityCoins") >= 0 && PlayerPrefs.GetInt("AlienEggQualityCoins") <= 2)
        {
            upgradeCoins[10].SetActive(true);
            upgradeDaimond[10].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("AlienEggQualityCoins") >= 3 && PlayerPrefs.GetInt("AlienEggQualityCoins") <= 4)
        {
            upgradeCoins[10].SetActive(false);
            upgradeDaimond[10].SetActive(true);
        }
        else
        {
            upgradeCoins[10].SetActive(false);
            upgradeDaimond[10].SetActive(false);
            // Overwrites the stored description so the label reads the final text once every step
            // is bought.
            PlayerPrefs.SetString("upgradeDesp10", "Max 6");
        }
        upgradeCoinLabel[10].text = Calculations(PlayerPrefs.GetString("upgradeCoinPrice10"));
        upgradeDiamondLabel[10].text = PlayerPrefs.GetString("upgradeDaimondPrice10");
        upgradeDesplabel[10].text = PlayerPrefs.GetString("upgradeDesp10");
        // The upgrade tab is shown only after the alien6Popup flag is set. The notify icon was
        // hidden above, so it reappears only the first time the tab unlocks, and the tutorial43
        // flag stops it from showing again.
        if (PlayerPrefs.GetInt("alien6Popup") == 1)
        {
            alienUpgradeTab.SetActive(true);
            if (PlayerPrefs.GetInt("tutorial43") == 0)
            {
                AlienupgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial43", 1);
            }
        }
        else
        {
            alienUpgradeTab.SetActive(false);
        }
    }

    /// <summary>
    /// Switches to the shop tab only while one of the first two alien background screens is active.
    /// Otherwise the click does nothing.
    /// </summary>
    public void alienShopClick()
    {
        // activeSelf checks only each object's own active flag, not its parents'.
        if (bgAlien1Screen.activeSelf || bgAlien2Screen.activeSelf)
        {
            speciesUpgradeOutfitShopAlien.SetActive(true);
            scrollUpgradeAlien.SetActive(false);
            scrollShopAlien.SetActive(true);
            AlientabsActiveDeactive[0].SetActive(true);
            AlientabsActiveDeactive[1].SetActive(false);
            speciesUpgradeOutfitShopTitans.SetActive(false);
            speciesUpgradeOutfitShop.SetActive(false);
        }
    }
    /// <summary>
    /// Takes the same steps as alienUpgradeClick, for use from the tab button inside the open
    /// panel.
    /// </summary>
    public void alienUpgradeTabClick()
    {
        speciesUpgradeOutfitShopAlien.SetActive(true);
        scrollUpgradeAlien.SetActive(true);
        scrollShopAlien.SetActive(false);
        AlientabsActiveDeactive[1].SetActive(true);
        AlientabsActiveDeactive[0].SetActive(false);
        speciesUpgradeOutfitShopTitans.SetActive(false);
        speciesUpgradeOutfitShop.SetActive(false);
        AlienupgradeNotifyIcon.SetActive(false);
        if (PlayerPrefs.GetInt("AlienEggQualityCoins") >= 0 && PlayerPrefs.GetInt("AlienEggQualityCoins") <= 2)
        {
            upgradeCoins[10].SetActive(true);
            upgradeDaimond[10].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("AlienEggQualityCoins") >= 3 && PlayerPrefs.GetInt("AlienEggQualityCoins") <= 4)
        {
            upgradeCoins[10].SetActive(false);
            upgradeDaimond[10].SetActive(true);
        }
        else
        {
            upgradeCoins[10].SetActive(false);
            upgradeDaimond[10].SetActive(false);
            PlayerPrefs.SetString("upgradeDesp10", "Max 6");
        }
        upgradeCoinLabel[10].text = Calculations(PlayerPrefs.GetString("upgradeCoinPrice10"));
        upgradeDiamondLabel[10].text = PlayerPrefs.GetString("upgradeDaimondPrice10");
        upgradeDesplabel[10].text = PlayerPrefs.GetString("upgradeDesp10");
        if (PlayerPrefs.GetInt("alien6Popup") == 1)
        {
            alienUpgradeTab.SetActive(true);
            if (PlayerPrefs.GetInt("tutorial43") == 0)
            {
                AlienupgradeNotifyIcon.SetActive(true);
                PlayerPrefs.SetInt("tutorial43", 1);
            }
        }
        else
        {
            alienUpgradeTab.SetActive(false);
        }
    }
    /// <summary>
    /// Unlike alienShopClick, this has no background-screen check, so it always switches the panel
    /// to the shop tab.
    /// </summary>
    public void alienShopTabClick()
    {
        speciesUpgradeOutfitShopAlien.SetActive(true);
        scrollUpgradeAlien.SetActive(false);
        scrollShopAlien.SetActive(true);
        AlientabsActiveDeactive[0].SetActive(true);
        AlientabsActiveDeactive[1].SetActive(false);
        speciesUpgradeOutfitShopTitans.SetActive(false);
        speciesUpgradeOutfitShop.SetActive(false);
    }
    /// <summary>
    /// Closes the alien panel. The tab and scroll objects inside it keep their current active
    /// states.
    /// </summary>
    public void totalAllAlienClose()
    {
        speciesUpgradeOutfitShopAlien.SetActive(false);
    }
    /// <summary>
    /// Buys the next alien egg quality step. Steps 1 to 3 cost 3000, 30000 and 150000 rubies, and
    /// steps 4 and 5 cost 40 and 80 diamonds. Each step sets its own AlienEggQualityN flag and the
    /// current AlienEggQuality level, and adds one to the step counter. The method then rewrites
    /// the stored price and description for the next step and refreshes the upgrade row.
    /// </summary>
    public void AlienEggQualityCoinsClick()
    {
        // Within the ruby range, the branches are checked in order and a tier is taken only if its
        // flag is still 0 and the balance covers it. For example, with tier 1 bought and 20000
        // rubies, tier 2 fails its 30000 check and the store popup opens.
        if (PlayerPrefs.GetInt("AlienEggQualityCoins") >= 0 && PlayerPrefs.GetInt("AlienEggQualityCoins") <= 2)
        {
            // Each tier deducts its own fixed cost from the parsed ruby string and writes the
            // remainder back, so 5000 rubies becomes "2000".
            if (double.Parse(PlayerPrefs.GetString("gameRubies")) >= 3000 && PlayerPrefs.GetInt("AlienEggQuality1") == 0)
            {
                double tempRubies = double.Parse(PlayerPrefs.GetString("gameRubies")) - 3000;
                PlayerPrefs.SetString("gameRubies", tempRubies.ToString());
                gameRubiesLabel.text = Calculations(PlayerPrefs.GetString("gameRubies"));
                PlayerPrefs.SetInt("AlienEggQualityCoins", PlayerPrefs.GetInt("AlienEggQualityCoins") + 1);
                PlayerPrefs.SetInt("AlienEggQuality", 1);
                PlayerPrefs.SetInt("AlienEggQuality1", 1);

            }
            else if (double.Parse(PlayerPrefs.GetString("gameRubies")) >= 30000 && PlayerPrefs.GetInt("AlienEggQuality2") == 0)
            {
                double tempRubies = double.Parse(PlayerPrefs.GetString("gameRubies")) - 30000;
                PlayerPrefs.SetString("gameRubies", tempRubies.ToString());
                gameRubiesLabel.text = Calculations(PlayerPrefs.GetString("gameRubies"));
                PlayerPrefs.SetInt("AlienEggQualityCoins", PlayerPrefs.GetInt("AlienEggQualityCoins") + 1);
                PlayerPrefs.SetInt("AlienEggQuality", 2);
                PlayerPrefs.SetInt("AlienEggQuality2", 1);
            }
            else if (double.Parse(PlayerPrefs.GetString("gameRubies")) >= 150000 && PlayerPrefs.GetInt("AlienEggQuality3") == 0)
            {
                double tempRubies = double.Parse(PlayerPrefs.GetString("gameRubies")) - 150000;
                PlayerPrefs.SetString("gameRubies", tempRubies.ToString());
                gameRubiesLabel.text = Calculations(PlayerPrefs.GetString("gameRubies"));
                PlayerPrefs.SetInt("AlienEggQualityCoins", PlayerPrefs.GetInt("AlienEggQualityCoins") + 1);
                PlayerPrefs.SetInt("AlienEggQuality", 3);
                PlayerPrefs.SetInt("AlienEggQuality3", 1);

            }
            else
            {
                storePopUp.SetActive(true);
            }
        }
        else
        {
            // The diamond branch handles every counter value above 2. Once both diamond tier flags
            // are set, no branch matches and the store popup is shown.
            if (double.Parse(PlayerPrefs.GetString("gameDaimond")) >= 40 && PlayerPrefs.GetInt("AlienEggQuality4") == 0)
            {
                double tempRubies = double.Parse(PlayerPrefs.GetString("gameDaimond")) - 40;
                PlayerPrefs.SetString("gameDaimond", tempRubies.ToString());
                gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));
                PlayerPrefs.SetInt("AlienEggQualityCoins", PlayerPrefs.GetInt("AlienEggQualityCoins") + 1);
                PlayerPrefs.SetInt("AlienEggQuality", 4);
                PlayerPrefs.SetInt("AlienEggQuality4", 1);
            }
            else if (double.Parse(PlayerPrefs.GetString("gameDaimond")) >= 80 && PlayerPrefs.GetInt("AlienEggQuality5") == 0)
            {
                double tempRubies = double.Parse(PlayerPrefs.GetString("gameDaimond")) - 80;
                PlayerPrefs.SetString("gameDaimond", tempRubies.ToString());
                gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));
                PlayerPrefs.SetInt("AlienEggQualityCoins", PlayerPrefs.GetInt("AlienEggQualityCoins") + 1);
                PlayerPrefs.SetInt("AlienEggQuality", 5);
                PlayerPrefs.SetInt("AlienEggQuality5", 1);
            }
            else
            {
                storePopUp.SetActive(true);
            }
        }
        // These updates run after every click, even when nothing was bought. They rewrite the same
        // strings, so they only change what is shown after the counter has advanced. For example,
        // the first purchase moves the counter to 1, so the next price becomes 30000 and the label
        // reads "2 -> 3".
        if(PlayerPrefs.GetInt("AlienEggQualityCoins") == 1) 
        {
            PlayerPrefs.SetString("upgradeCoinPrice10", "30000");
            PlayerPrefs.SetString("upgradeDesp10", "2 -> 3");
        }
        if (PlayerPrefs.GetInt("AlienEggQualityCoins") == 2)
        {
            PlayerPrefs.SetString("upgradeCoinPrice10", "150000");
            PlayerPrefs.SetString("upgradeDesp10", "3 -> 4");
        }
        if (PlayerPrefs.GetInt("AlienEggQualityCoins") == 3)
        {
            PlayerPrefs.SetString("upgradeDaimondPrice10", "40");
            PlayerPrefs.SetString("upgradeDesp10", "4 -> 5");
        }
        if (PlayerPrefs.GetInt("AlienEggQualityCoins") == 4)
        {
            PlayerPrefs.SetString("upgradeDaimondPrice10", "80");
            PlayerPrefs.SetString("upgradeDesp10", "5 -> 6");
        }
        // Uses the same icon selection as the tab handlers, so the row matches the new counter
        // without the panel being reopened.
        if (PlayerPrefs.GetInt("AlienEggQualityCoins") >= 0 && PlayerPrefs.GetInt("AlienEggQualityCoins") <= 2)
        {
            upgradeCoins[10].SetActive(true);
            upgradeDaimond[10].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("AlienEggQualityCoins") >= 3 && PlayerPrefs.GetInt("AlienEggQualityCoins") <= 4)
        {
            upgradeCoins[10].SetActive(false);
            upgradeDaimond[10].SetActive(true);
        }
        else
        {
            upgradeCoins[10].SetActive(false);
            upgradeDaimond[10].SetActive(false);
            PlayerPrefs.SetString("upgradeDesp10", "Max 6");
        }
        // The coin label is passed through Calculations for number formatting, but the diamond
        // price is shown as the raw stored string.
        upgradeCoinLabel[10].text = Calculations(PlayerPrefs.GetString("upgradeCoinPrice10"));
        upgradeDesplabel[10].text = PlayerPrefs.GetString("upgradeDesp10");
        upgradeDiamondLabel[10].text = PlayerPrefs.GetString("upgradeDaimondPrice10");
    }
    /// <summary>
    /// Buys an egg with rubies if the alien area has room. The egg itself is spawned 0.1 s later by
    /// waitTillEggburst.
    /// </summary>
    public void eggBtnClick()
    {
        // Recounts the aliens from the twelve object arrays and adds the eggs still pending. A
        // paid but unspawned egg therefore counts toward the limit, which stops rapid clicks from
        // overfilling the area.
        int totalAlienCount = (myScriptObjectsAlien1.Length +
                               myScriptObjectsAlien2.Length +
                               myScriptObjectsAlien3.Length +
                               myScriptObjectsAlien4.Length +
                               myScriptObjectsAlien5.Length +
                               myScriptObjectsAlien6.Length +
                               myScriptObjectsAlien7.Length +
                               myScriptObjectsAlien8.Length +
                               myScriptObjectsAlien9.Length +
                               myScriptObjectsAlien10.Length +
                               myScriptObjectsAlien11.Length +
                               myScriptObjectsAlien12.Length +
                               PlayerPrefs.GetInt("egg"));

        // Resyncs the stored count with the live count before the limit check, so a stale stored
        // value cannot block or allow a purchase.
        if (totalAlienCount != PlayerPrefs.GetInt("aliencount"))
        {
            PlayerPrefs.SetInt("aliencount", totalAlienCount);
        }
        // waitForBurst is true from the start of waitTillEggburst until the egg spawns, so clicks
        // during that window are ignored.
        if (!waitForBurst)
        {
            // The area holds at most 16. At a count of 16 or more, the full popup opens instead,
            // and no rubies are taken.
            if (PlayerPrefs.GetInt("aliencount") < 16)
            {
                // When the balance is too small, nothing happens: no popup and no change.
                if (double.Parse(PlayerPrefs.GetString("gameRubies")) >= double.Parse(PlayerPrefs.GetString("eggCost")))
                {
                    double tempRubies = double.Parse(PlayerPrefs.GetString("gameRubies")) - double.Parse(PlayerPrefs.GetString("eggCost"));
                    PlayerPrefs.SetString("gameRubies", tempRubies.ToString());
                    gameRubiesLabel.text = Calculations(PlayerPrefs.GetString("gameRubies"));
                    PlayerPrefs.SetInt("egg", PlayerPrefs.GetInt("egg") + 1);
                    // Starting the coroutine by its string name allows it to be stopped by the
                    // same name.
                    StartCoroutine("waitTillEggburst");
                }
            }
            else
            {
                // Of the five sprites, only index 3 is shown, which selects the variant of the
                // shared full popup that is used for eggs.
                NarwhalFullPopUp.SetActive(true);
                AreaFullpopupSprites[0].SetActive(false);
                AreaFullpopupSprites[1].SetActive(false);
                AreaFullpopupSprites[2].SetActive(false);
                AreaFullpopupSprites[3].SetActive(true);
                AreaFullpopupSprites[4].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Spawns one egg after 0.1 s, raises the egg price, moves the egg from pending to spawned and
    /// counts it as an alien.
    /// </summary>
    IEnumerator waitTillEggburst()
    {
        // Set before the wait so that eggBtnClick rejects new purchases until this egg is placed.
        waitForBurst = true;
        yield return new WaitForSeconds(.1f);
        GameObject myObject;
        // The egg is parented to the first alien screen and then given a local scale of 1.
        // Reparenting can alter the scale, so this keeps its size independent of the parent.
        myObject = Instantiate(eggAnimation, transform.position, Quaternion.identity) as GameObject;
        myObject.transform.parent = bgAlien1Screen.transform;
        myObject.transform.localScale = new Vector3(1f, 1f, 1f);
        // Uses the integer Random.Range, whose maximum is exclusive, so x falls in -325 to 324. y
        // is fixed at 600.
        myObject.transform.localPosition = new Vector3(Random.Range(-325, 325), 600, 0);
        // The egg price goes up by one with each egg bought, for example "25" becomes "26".
        double tempEggCost = double.Parse(PlayerPrefs.GetString("eggCost")) + 1;
        PlayerPrefs.SetString("eggCost", tempEggCost.ToString());
        gameEggCostLabel.text = PlayerPrefs.GetString("eggCost");
        // Removes the pending egg that eggBtnClick added and adds one to aliencount in its place,
        // so the stored total is unchanged until the next recount.
        PlayerPrefs.SetInt("egg", PlayerPrefs.GetInt("egg") - 1);
        PlayerPrefs.SetInt("totalEggs", PlayerPrefs.GetInt("totalEggs") + 1);
        PlayerPrefs.SetInt("aliencount", PlayerPrefs.GetInt("aliencount") + 1);
        waitForBurst = false;
    }

    #region sharkDoubleBalanceClick
    /// <summary>
    /// Buys a consumable product that doubles the current coin balance once. The loading popup
    /// stays up until the purchase callback reports success or failure.
    /// </summary>
    public void sharkdoublebalanceClick()
    {
        loadingPopUp.SetActive(true);
        var productId = "emojidoublebalance";
        // The callback receives a success flag and an error. The reward is granted only inside it,
        // so a cancelled or failed purchase changes nothing.
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                // Multiplies the current balance, so the reward depends on the coins held at
                // purchase time: 1500 becomes 3000.
                double tempcoins = double.Parse(PlayerPrefs.GetString("gameCoins"));
                tempcoins = tempcoins * 2;
                PlayerPrefs.SetString("gameCoins", tempcoins.ToString());
                gameCoinLabel.text = Calculations(PlayerPrefs.GetString("gameCoins"));
                loadingPopUp.SetActive(false);
            }

            // Failure only logs the error and hides the loading popup.
            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkDoubleMoneyPerSecond
    /// <summary>
    /// Buys a consumable product that doubles the stored coins-per-second rate, then rebuilds the
    /// rate label.
    /// </summary>
    public void sharkdoublemoneypersecondClick()
    {
        loadingPopUp.SetActive(true);
        var productId = "emojidoublemoneypersecond";
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);

            if (didSucceed)
            {
                // Adding the value to itself doubles it, so 40 per second becomes 80.
                double temppersecondCoins = double.Parse(PlayerPrefs.GetString("gamePerSecondValue"));
                temppersecondCoins = temppersecondCoins + temppersecondCoins;
                PlayerPrefs.SetString("gamePerSecondValue", temppersecondCoins.ToString());
                // When the Atuna1 flag is 1, the label also shows the stored titanBonus percentage
                // after the rate.
                if (PlayerPrefs.GetInt("Atuna1") == 1)
                {
                    gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec + " + PlayerPrefs.GetString("titanBonus") + " %";
                }
                else
                {
                    gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec";
                }
                loadingPopUp.SetActive(false);
            }

            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkDaimonds60
    /// <summary>
    /// Diamond packs follow the same pattern, each adding its fixed amount to the parsed diamond
    /// string in the success callback.
    /// </summary>
    public void Diamonds60Click()
    {
        loadingPopUp.SetActive(true);
        var productId = "60diamondsemoji";
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                double tempcoins = double.Parse(PlayerPrefs.GetString("gameDaimond"));
                tempcoins = tempcoins + 60;
                PlayerPrefs.SetString("gameDaimond", tempcoins.ToString());
                gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));
                loadingPopUp.SetActive(false);
            }
            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkDaimonds200
    public void Diamonds200Click()
    {
        loadingPopUp.SetActive(true);
        var productId = "200diamondsemoji";
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                double tempcoins = double.Parse(PlayerPrefs.GetString("gameDaimond"));
                tempcoins = tempcoins + 200;
                PlayerPrefs.SetString("gameDaimond", tempcoins.ToString());
                gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));
                loadingPopUp.SetActive(false);
            }

            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkDaimonds500
    public void Diamonds500Click()
    {
        loadingPopUp.SetActive(true);
        var productId = "500diamondsemoji";
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                double tempcoins = double.Parse(PlayerPrefs.GetString("gameDaimond"));
                tempcoins = tempcoins + 500;
                PlayerPrefs.SetString("gameDaimond", tempcoins.ToString());
                gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));
                loadingPopUp.SetActive(false);
            }

            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkDaimonds1200
    /// <summary>
    /// Adds 1200 diamonds on success, for example 30 becomes 1230.
    /// </summary>
    public void Diamonds1200Click()
    {
        loadingPopUp.SetActive(true);
        var productId = "1200diamondsemoji";
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                double tempcoins = double.Parse(PlayerPrefs.GetString("gameDaimond"));
                tempcoins = tempcoins + 1200;
                PlayerPrefs.SetString("gameDaimond", tempcoins.ToString());
                gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));
                loadingPopUp.SetActive(false);
            }

            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkDaimonds3500
    /// <summary>
    /// Adds 3500 diamonds on success and refreshes the formatted label.
    /// </summary>
    public void Diamonds3500Click()
    {
        loadingPopUp.SetActive(true);
        var productId = "3500diamondsemoji";
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                double tempcoins = double.Parse(PlayerPrefs.GetString("gameDaimond"));
                tempcoins = tempcoins + 3500;
                PlayerPrefs.SetString("gameDaimond", tempcoins.ToString());
                gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));
                loadingPopUp.SetActive(false);
            }

            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkKRubies300
    /// <summary>
    /// Ruby packs add to the ruby balance. This one adds 300000 rubies on success.
    /// </summary>
    public void KRubies300Click()
    {
        loadingPopUp.SetActive(true);
        var productId = "300krubiesemoji";
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                double temprubies = double.Parse(PlayerPrefs.GetString("gameRubies"));
                temprubies = temprubies + 300000;
                PlayerPrefs.SetString("gameRubies", temprubies.ToString());
                gameRubiesLabel.text = Calculations(PlayerPrefs.GetString("gameRubies"));
                loadingPopUp.SetActive(false);
            }

            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkRubies1M
    /// <summary>
    /// Adds one million rubies, for example 2500 becomes 1002500.
    /// </summary>
    public void Rubies1MClick()
    {
        loadingPopUp.SetActive(true);
        var productId = "1mrubiesemoji";
        IAP.purchaseConsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                double temprubies = double.Parse(PlayerPrefs.GetString("gameRubies"));
                temprubies = temprubies + 1000000;
                PlayerPrefs.SetString("gameRubies", temprubies.ToString());
                gameRubiesLabel.text = Calculations(PlayerPrefs.GetString("gameRubies"));
                loadingPopUp.SetActive(false);
            }

            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    #endregion
    #region sharkNoAds
    /// <summary>
    /// Ad removal is bought as a non-consumable product, so the store records ownership and
    /// Restoreclick can bring it back on a reinstall or another device.
    /// </summary>
    public void sharknoadsClick()
    {
        loadingPopUp.SetActive(true);
        string productId = "emojinoads";
        // The success handler sets the stored no-ads flag and removes the AdMob banner, then calls
        // OnDestroy on the ad view instance to tear down its ads for the current session.
        IAP.purchaseNonconsumableProduct(productId, (didSucceed, error) =>
        {
            Debug.Log("purchasing product " + productId + " result: " + didSucceed);
            if (didSucceed)
            {
                // Writes the persistent flag before the ad teardown, so the no-ads state is stored
                // even if the teardown fails.
                PlayerPrefs.SetInt("purchasednoadsSE", 1);
                AdMob.destroyBanner();
                AdViewTest.instance.OnDestroy();
                loadingPopUp.SetActive(false);
            }
            if (!didSucceed)
            {
                Debug.Log("purchase error: " + error);
                loadingPopUp.SetActive(false);
            }
        });
    }
    /// <summary>
    /// Asks the store to replay owned non-consumable purchases. The callback runs once per restored
    /// product id.
    /// </summary>
    public void Restoreclick()
    {
        IAP.restoreCompletedTransactions(productId =>
        {
            Debug.Log("restored purchased product: " + productId);
            // Matching is by substring, so either of two no-ads product ids restores the ad-free
            // state. Any other restored id is only logged.
            if (productId.Contains("emojinoads") || productId.Contains("penguinnoads"))
            {
                PlayerPrefs.SetInt("purchasednoadsSE", 1);
                AdMob.destroyBanner();
                AdViewTest.instance.OnDestroy();
            }
        });
    }
    #endregion
    /// <summary>
    /// Each call counts one step toward a magnet spawn on the first background screen. The count
    /// grows only when both PlayerPrefs flags are 1 and at least one of the six object arrays holds
    /// two or more objects.
    /// </summary>
    private void magentBG1()
    {
        // The firstinstance flag unlocks the magnet, and the Activate flag is the player's on/off
        // toggle from activateDeactivateMagentBG1. Both must be 1.
        if (PlayerPrefs.GetInt("NarwhalMagnetfirstinstance") == 1 && PlayerPrefs.GetInt("NarwhalMagnetActivate") == 1)
        {
            // Requiring two or more objects in any one array means a magnet appears only when
            // there is a pair to act on.
            if (myScriptObjectsShark6.Length >= 2 || myScriptObjectsShark5.Length >= 2 || myScriptObjectsShark4.Length >= 2 || myScriptObjectsShark3.Length >= 2 || myScriptObjectsShark2.Length >= 2 || myScriptObjectsShark1.Length >= 2)
            {
                MagnetTimerBG1 += 1;
                // Spawns when the step count reaches the stored NarwhalMagnet interval. For
                // example, with an interval of 30, the thirtieth qualifying call spawns one,
                // provided magnetCountBg1 is still 0.
                if (MagnetTimerBG1 >= PlayerPrefs.GetInt("NarwhalMagnet") && magnetCountBg1 == 0)
                {
                    GameObject myObject;
                    myObject = Instantiate(magents[0], transform.position, Quaternion.identity) as GameObject;
                    myObject.transform.parent = bg1Screen.transform;
                    myObject.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Integer Random.Range, so x is -240 to 239 and y is -160 to 249, in the
                    // screen's local space.
                    myObject.transform.localPosition = new Vector3(Random.Range(-240, 240), Random.Range(-160, 250), 0);
                    MagnetTimerBG1 = 0;
                    // Sets the count to 1, which blocks further spawns here. Nothing in this
                    // method resets it, so only one magnet exists on this screen until the count
                    // is cleared again.
                    magnetCountBg1 = 1;
                }
            }
        }
    }
    /// <summary>
    /// Works the same way for the second background screen, using the BigNarwhal keys, arrays 7 to
    /// 12 and magnet prefab 1.
    /// </summary>
    private void magentBG2()
    {
        if (PlayerPrefs.GetInt("BigNarwhalMagnetfirstinstance") == 1 && PlayerPrefs.GetInt("BigNarwhalMagnetActivate") == 1)
        {
            if (myScriptObjectsShark12.Length >= 2 || myScriptObjectsShark11.Length >= 2 || myScriptObjectsShark10.Length >= 2 || myScriptObjectsShark9.Length >= 2 || myScriptObjectsShark8.Length >= 2 || myScriptObjectsShark7.Length >= 2)
            {
                MagnetTimerBG2 += 1;
                if (MagnetTimerBG2 >= PlayerPrefs.GetInt("BigNarwhalMagnet") && magnetCountBg2 == 0)
                {
                    GameObject myObject;
                    myObject = Instantiate(magents[1], transform.position, Quaternion.identity) as GameObject;
                    myObject.transform.parent = bg2Screen.transform;
                    myObject.transform.localScale = new Vector3(1f, 1f, 1f);
                    myObject.transform.localPosition = new Vector3(Random.Range(-240, 240), Random.Range(-160, 250), 0);
                    MagnetTimerBG2 = 0;
                    magnetCountBg2 = 1;
                }
            }
        }
    }
    /// <summary>
    /// Works the same way for the third background screen, using the HugeNarwhal keys, arrays 13 to
    /// 18 and magnet prefab 2.
    /// </summary>
    private void magentBG3()
    {
        if (PlayerPrefs.GetInt("HugeNarwhalMagnetfirstinstance") == 1 && PlayerPrefs.GetInt("HugeNarwhalMagnetActivate") == 1)
        {
            if (myScriptObjectsShark18.Length >= 2 || myScriptObjectsShark17.Length >= 2 || myScriptObjectsShark16.Length >= 2 || myScriptObjectsShark15.Length >= 2 || myScriptObjectsShark14.Length >= 2 || myScriptObjectsShark13.Length >= 2)
            {
                MagnetTimerBG3 += 1;
                if (MagnetTimerBG3 >= PlayerPrefs.GetInt("HugeNarwhalMagnet") && magnetCountBg3 == 0)
                {
                    GameObject myObject;
                    myObject = Instantiate(magents[2], transform.position, Quaternion.identity) as GameObject;
                    myObject.transform.parent = bg3Screen.transform;
                    myObject.transform.localScale = new Vector3(1f, 1f, 1f);
                    myObject.transform.localPosition = new Vector3(Random.Range(-240, 240), Random.Range(-160, 250), 0);
                    MagnetTimerBG3 = 0;
                    magnetCountBg3 = 1;
                }
            }
        }
    }
    /// <summary>
    /// Toggles the first screen's magnet on or off. It saves the new state and swaps the two UI
    /// sprites, with sprite 0 shown when on and sprite 1 when off.
    /// </summary>
    public void activateDeactivateMagentBG1()
    {

        // Only the values 1 and 0 are handled. Any other stored value makes the click do nothing.
        if (PlayerPrefs.GetInt("NarwhalMagnetActivate") == 1)
        {
            magentsUiSprites[1].SetActive(true);
            magentsUiSprites[0].SetActive(false);
            PlayerPrefs.SetInt("NarwhalMagnetActivate", 0);

        }
        else if (PlayerPrefs.GetInt("NarwhalMagnetActivate") == 0)
        {
            magentsUiSprites[0].SetActive(true);
            magentsUiSprites[1].SetActive(false);
            PlayerPrefs.SetInt("NarwhalMagnetActivate", 1);
        }
    }
    /// <summary>
    /// Does the same for the second screen's magnet, using UI sprites 2 for on and 3 for off.
    /// </summary>
    public void activateDeactivateMagentBG2()
    {

        if (PlayerPrefs.GetInt("BigNarwhalMagnetActivate") == 1)
        {
            magentsUiSprites[3].SetActive(true);
            magentsUiSprites[2].SetActive(false);
            PlayerPrefs.SetInt("BigNarwhalMagnetActivate", 0);

        }
        else if (PlayerPrefs.GetInt("BigNarwhalMagnetActivate") == 0)
        {
            magentsUiSprites[2].SetActive(true);
            magentsUiSprites[3].SetActive(false);
            PlayerPrefs.SetInt("BigNarwhalMagnetActivate", 1);
        }
    }
}
