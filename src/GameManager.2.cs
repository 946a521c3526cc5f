/*
 * Handles menu button actions and emoji purchases for the game manager, reading and writing all
 * progress through PlayerPrefs. Panels are opened by toggling GameObjects, and the stats and
 * achievements panels are filled from saved counters and unlock flags each time they open. Opening
 * the species tab fills 18 price and count labels and, once the tutorial7 flag is set, may show an
 * interstitial ad, trying AdMob first, then Audience Network, then Unity Ads. Coin values are kept
 * as strings in PlayerPrefs, parsed to double for arithmetic and written back, and labels are
 * formatted with Calculations. commonSharkCoin charges for a purchase, raises that species' price,
 * spawns the emoji into one of three areas of 16 slots each and ends by calling sharkScripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AudienceNetwork;
using UnityEngine.Advertisements;
using Prime31;

public partial class GameManager : MonoBehaviour {

    /// <summary>
    /// Stores 1 under the "music" key, swaps which of the two toggle buttons is visible and
    /// deactivates mainaud; because the value is written to PlayerPrefs, the choice persists across
    /// sessions.
    /// </summary>
    public void MusicOff(){
        PlayerPrefs.SetInt("music",1);
        musicon.SetActive(true);
        musicoff.SetActive(false);
        mainaud.SetActive(false);
    }

    public void settingsClose(){
        settings.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the stats panel from PlayerPrefs on every open, so it shows the latest saved
    /// values. Slots 0, 3 and 24 are not written here and keep whatever text they already hold.
    /// statNames and statValues must each have at least 39 entries.
    /// </summary>
    public void statsClick(){
        stats.SetActive(true);
        menu.SetActive(false);
        statNames[1].text = "Total Recreation";
        statValues[1].text = PlayerPrefs.GetInt("totalrecreation").ToString();
        statNames[2].text = "Total Merges Done";
        statValues[2].text = PlayerPrefs.GetInt("totalmerge").ToString();
        statNames[4].text = "Merges Done";
        statValues[4].text = PlayerPrefs.GetInt("sharkmerge").ToString();
        statNames[5].text = "Emojis Purchased";
        statValues[5].text = PlayerPrefs.GetInt("totalpurchased").ToString();
        // Each emoji row follows one pattern. The name appears only when the matching
        // "sharkNPopup" flag equals 1, and otherwise reads "?????". The count appears either way.
        // Keys are offset: shark1Popup pairs with sharkstats0 and row 6, so sharkN maps to
        // sharkstats(N-1) and row N+5.
        if(PlayerPrefs.GetInt("shark1Popup") == 1){
            statNames[6].text = "Mr Smiley Alpha";
        }else{
            statNames[6].text = "?????";
        }
        statValues[6].text = PlayerPrefs.GetInt("sharkstats0").ToString();

        if(PlayerPrefs.GetInt("shark2Popup") == 1){
             statNames[7].text = "Two Love";
        }else{
            statNames[7].text = "?????";
        }
        statValues[7].text = PlayerPrefs.GetInt("sharkstats1").ToString();

        if(PlayerPrefs.GetInt("shark3Popup") == 1){
            statNames[8].text = "Three Worries";

        }else{
            statNames[8].text = "?????";
        }
        statValues[8].text = PlayerPrefs.GetInt("sharkstats2").ToString();

        if(PlayerPrefs.GetInt("shark4Popup") == 1){
            statNames[9].text = "4 Love";

        }else{
            statNames[9].text = "?????";
        }
        statValues[9].text = PlayerPrefs.GetInt("sharkstats3").ToString();

        if(PlayerPrefs.GetInt("shark5Popup") == 1){
            statNames[10].text = "Penta Smile";

        }else{
            statNames[10].text = "?????";
        }
        statValues[10].text = PlayerPrefs.GetInt("sharkstats4").ToString();

        if(PlayerPrefs.GetInt("shark6Popup") == 1){
            statNames[11].text = "Mr Tumor";

        }else{
            statNames[11].text = "?????";
        }
        statValues[11].text = PlayerPrefs.GetInt("sharkstats5").ToString();

        if(PlayerPrefs.GetInt("shark7Popup") == 1){
            statNames[12].text = "Mrs Pukey Pie";

        }else{
            statNames[12].text = "?????";
        }
        statValues[12].text = PlayerPrefs.GetInt("sharkstats6").ToString();

        if(PlayerPrefs.GetInt("shark8Popup") == 1){
            statNames[13].text = "Mr Grin";

        }else{
            statNames[13].text = "?????";
        }
        statValues[13].text = PlayerPrefs.GetInt("sharkstats7").ToString();

        if(PlayerPrefs.GetInt("shark9Popup") == 1){
            statNames[14].text = "Mr Embarrsement";

        }else{
            statNames[14].text = "?????";
        }
        statValues[14].text = PlayerPrefs.GetInt("sharkstats8").ToString();

        if(PlayerPrefs.GetInt("shark10Popup") == 1){
            statNames[15].text = "Prankenstein";

        }else{
            statNames[15].text = "?????";
        }
        statValues[15].text = PlayerPrefs.GetInt("sharkstats9").ToString();

        if(PlayerPrefs.GetInt("shark11Popup") == 1){
            statNames[16].text = "Smirkenstein";

        }else{
            statNames[16].text = "?????";
        }
        statValues[16].text = PlayerPrefs.GetInt("sharkstats10").ToString();

        if(PlayerPrefs.GetInt("shark12Popup") == 1){
            statNames[17].text = "Handor Teeth Moji";

        }else{
            statNames[17].text = "?????";
        }
        statValues[17].text = PlayerPrefs.GetInt("sharkstats11").ToString();

        if(PlayerPrefs.GetInt("shark13Popup") == 1){
            statNames[18].text = "Crysis";

        }else{
            statNames[18].text = "?????";
        }
        statValues[18].text = PlayerPrefs.GetInt("sharkstats12").ToString();

        if(PlayerPrefs.GetInt("shark14Popup") == 1){
            statNames[19].text = "Angry Moji";

        }else{
            statNames[19].text = "?????";
        }
        statValues[19].text = PlayerPrefs.GetInt("sharkstats13").ToString();

        if(PlayerPrefs.GetInt("shark15Popup") == 1){
            statNames[20].text = "Joy";

        }else{
            statNames[20].text = "?????";
        }
        statValues[20].text = PlayerPrefs.GetInt("sharkstats14").ToString();

        if(PlayerPrefs.GetInt("shark16Popup") == 1){
            statNames[21].text = "Sleepy Head";

        }else{
            statNames[21].text = "?????";
        }
        statValues[21].text = PlayerPrefs.GetInt("sharkstats15").ToString();

        if(PlayerPrefs.GetInt("shark17Popup") == 1){
            statNames[22].text = "Mr P";

        }else{
            statNames[22].text = "?????";
        }
        statValues[22].text = PlayerPrefs.GetInt("sharkstats16").ToString();

        if(PlayerPrefs.GetInt("shark18Popup") == 1){
            statNames[23].text = "Mr Bawling";

        }else{
            statNames[23].text = "?????";
        }
        statValues[23].text = PlayerPrefs.GetInt("sharkstats17").ToString();


        // stats of aliens
        statNames[25].text = "Abducted Emojis";
        // totalAbducted and totalEggs are shown with no unlock check, unlike the per-alien rows
        // below.
        statValues[25].text = PlayerPrefs.GetInt("totalAbducted").ToString();
        statNames[26].text = "Alien Egg Purchased";
        statValues[26].text = PlayerPrefs.GetInt("totalEggs").ToString();
        // Alien rows use the same reveal rule with a different offset. alien1Popup pairs with
        // alienstats0 and row 27, so alienN maps to alienstats(N-1) and row N+26, ending at row 38
        // for alien12.
        if(PlayerPrefs.GetInt("alien1Popup") == 1){
            statNames[27].text = "Smiley Alien";
        }else{
            statNames[27].text = "?????";
        }
        statValues[27].text = PlayerPrefs.GetInt("alienstats0").ToString();

        if(PlayerPrefs.GetInt("alien2Popup") == 1){
            statNames[28].text = "Alieove";

        }else{
            statNames[28].text = "?????";
        }
        statValues[28].text = PlayerPrefs.GetInt("alienstats1").ToString();

        if(PlayerPrefs.GetInt("alien3Popup") == 1){
            statNames[29].text = "Aloworries";

        }else{
            statNames[29].text = "?????";
        }
        statValues[29].text = PlayerPrefs.GetInt("alienstats2").ToString();

        if(PlayerPrefs.GetInt("alien4Popup") == 1){
            statNames[30].text = "Hacy";

        }else{
            statNames[30].text = "?????";
        }
        statValues[30].text = PlayerPrefs.GetInt("alienstats3").ToString();

        if(PlayerPrefs.GetInt("alien5Popup") == 1){
            statNames[31].text = "Tolheh";

        }else{
            statNames[31].text = "?????";
        }
        statValues[31].text = PlayerPrefs.GetInt("alienstats4").ToString();

        if(PlayerPrefs.GetInt("alien6Popup") == 1){
            statNames[32].text = "Zrard";

        }else{
            statNames[32].text = "?????";
        }
        statValues[32].text = PlayerPrefs.GetInt("alienstats5").ToString();

        if(PlayerPrefs.GetInt("alien7Popup") == 1){
            statNames[33].text = "Pukie Monster";

        }else{
            statNames[33].text = "?????";
        }
        statValues[33].text = PlayerPrefs.GetInt("alienstats6").ToString();

        if(PlayerPrefs.GetInt("alien8Popup") == 1){
            statNames[34].text = "Halienrs";

        }else{
            statNames[34].text = "?????";
        }
        statValues[34].text = PlayerPrefs.GetInt("alienstats7").ToString();

        if(PlayerPrefs.GetInt("alien9Popup") == 1){
            statNames[35].text = "Fitsbue";

        }else{
            statNames[35].text = "?????";
        }
        statValues[35].text = PlayerPrefs.GetInt("alienstats8").ToString();

        if(PlayerPrefs.GetInt("alien10Popup") == 1){
            statNames[36].text = "Tongmoji";

        }else{
            statNames[36].text = "?????";
        }
        statValues[36].text = PlayerPrefs.GetInt("alienstats9").ToString();

        if(PlayerPrefs.GetInt("alien11Popup") == 1){
            statNames[37].text = "Aliosmirk";

        }else{
            statNames[37].text = "?????";
        }
        statValues[37].text = PlayerPrefs.GetInt("alienstats10").ToString();

        if(PlayerPrefs.GetInt("alien12Popup") == 1){
            statNames[38].text = "Confulian";

        }else{
            statNames[38].text = "?????";
        }
        statValues[38].text = PlayerPrefs.GetInt("alienstats11").ToString();
    }

    public void statsClose(){
        stats.SetActive(false);
    }

    /// <summary>
    /// Sets a tick or a lock for each of 26 achievements from the "achivement"+index flag. Only a
    /// stored value of exactly 1 counts as earned, so a missing key, read as 0, shows the lock.
    /// AchivementTick and achivementLocks both need at least 26 elements.
    /// </summary>
    public void achivementsClick(){
        achivements.SetActive(true);
        menu.SetActive(false);
        for(int a=0;a<26;a++){
            if(PlayerPrefs.GetInt("achivement"+a) == 1){
                AchivementTick[a].SetActive(true);
                achivementLocks[a].SetActive(false);
            }else{
                AchivementTick[a].SetActive(false);
                achivementLocks[a].SetActive(true);
            }
        }
    }

    public void achivementsClose(){
        achivements.SetActive(false);
    }

    /// <summary>
    /// Opens the species tab and fills label rows 0 to 17 from saved prices and purchase counts.
    /// Two independent checks can open it: lockTabs equal to 0, or tutorial7 equal to 1. When both
    /// hold, both blocks run, so the labels are written twice and menuclickCount rises by 2. Only
    /// the tutorial7 block can show an ad.
    /// </summary>
    public void SpeciesClick(){
        if(PlayerPrefs.GetInt("lockTabs")==0){
            speciesNotifyIcon.SetActive(false);
            // The same set of panel toggles is repeated in the tutorial7 block below. Keep the two
            // lists matched so that both paths open the same view.
            speciesUpgradeOutfitShop.SetActive(true);
            scrollSpecies.SetActive(true);
            scrollUpgrade.SetActive(false);
            scrollShop.SetActive(false);
            scrollOutfit.SetActive(false);
            tabsActiveDeactive[0].SetActive(false);
            tabsActiveDeactive[1].SetActive(true);
            tabsActiveDeactive[2].SetActive(true);
            tabsActiveDeactive[3].SetActive(true);
            scrollOutfitPreview.SetActive(false);
            speciesUpgradeOutfitShopTitans.SetActive(false);
            speciesUpgradeOutfitShopAlien.SetActive(false);
            gamehandspecieswaitclick.SetActive(false);
            for (int a = 0; a < 18; a++) {
                // Prices are stored as strings. The diamond price is shown as stored, while the
                // coin price is formatted through Calculations.
                speciesDiamondLabel[a].text = PlayerPrefs.GetString("speciesDaimondPrice" + a);
                speciesCoinLabel[a].text = Calculations(PlayerPrefs.GetString("speciesCoinPrice" + a));
                speciesPurchasedLabel [a].text = "- " + PlayerPrefs.GetInt ("speciesPurchased" + a).ToString () + " purchased"; 
            }
            // tutorial2 is set to 1 at once, while the coroutine shows its hint 0.2 seconds later.
            // This schedules the hint only once per save, even if the tab is reopened before the
            // hint appears.
            if(PlayerPrefs.GetInt("tutorial2") == 0){
                StartCoroutine(tutorialtopurchaseshark(0.2f));
                PlayerPrefs.SetInt("tutorial2",1);
            }
            PlayerPrefs.SetInt("menuclickCount",PlayerPrefs.GetInt("menuclickCount")+1);
        }

        if(PlayerPrefs.GetInt("tutorial7") == 1){
                speciesNotifyIcon.SetActive(false);
                speciesUpgradeOutfitShop.SetActive(true);
                scrollSpecies.SetActive(true);
                scrollUpgrade.SetActive(false);
                scrollShop.SetActive(false);
                scrollOutfit.SetActive(false);
                tabsActiveDeactive[0].SetActive(false);
                tabsActiveDeactive[1].SetActive(true);
                tabsActiveDeactive[2].SetActive(true);
                tabsActiveDeactive[3].SetActive(true);
                scrollOutfitPreview.SetActive(false);
                speciesUpgradeOutfitShopTitans.SetActive(false);
                speciesUpgradeOutfitShopAlien.SetActive(false);
                gamehandspecieswaitclick.SetActive(false);
            for (int a = 0; a < 18; a++) {
                speciesDiamondLabel[a].text = PlayerPrefs.GetString("speciesDaimondPrice" + a);
                speciesCoinLabel[a].text = Calculations(PlayerPrefs.GetString("speciesCoinPrice" + a));
                speciesPurchasedLabel [a].text = "- " + PlayerPrefs.GetInt ("speciesPurchased" + a).ToString () + " purchased"; 
            }
            PlayerPrefs.SetInt("menuclickCount",PlayerPrefs.GetInt("menuclickCount")+1);
                // Ads are tried only when purchasednoadsSE is 0 and adBufferTimer is above 60. The
                // timer is reset to 0 only when an ad is actually shown. If every network fails,
                // it stays above 60 and the next click tries again.
                if(PlayerPrefs.GetInt("purchasednoadsSE")==0){
                if(adBufferTimer > 60){
                // AdMob is the first choice. If it has no interstitial ready, control falls to
                // Audience Network and, from that network's failure callback, to the Unity Ads
                // "dailygifts" placement.
                bool check = AdMob.isInterstitialReady ();
                if (check) {
                AdMob.displayInterstitial ();
                adBufferTimer =0;
                }else{
                    // A new interstitial object and new delegates are created on every fallback
                    // attempt, and the one before is disposed, so a request still loading is never
                    // shown. The ad is shown from the load callback, so it appears
                    // asynchronously, after this method has returned.
                    if (interstitialAd != null) { interstitialAd.Dispose(); }
                    interstitialAd = new InterstitialAd("YOUR_PLACEMENT_ID");
                    interstitialAd.Register(gameObject);

                    // Set delegates to get notified on changes or when the user interacts with the ad.
                    interstitialAd.InterstitialAdDidLoad = (delegate() {
                        Debug.Log("Interstitial ad loaded.");
                        // Runs when the Audience Network ad finishes loading, after SpeciesClick
                        // has returned. Resetting the timer here starts the 60 threshold again
                        // from the moment an ad actually appeared.
                        interstitialAd.Show();
                        adBufferTimer = 0;
                    });
                    interstitialAd.InterstitialAdDidFailWithError = (delegate(string error) {
                        Debug.Log("Interstitial ad failed to load with error: " + error);
                        // Last fallback: Unity Ads is used only if its placement is already ready.
                        // Otherwise nothing is shown and adBufferTimer keeps its value.
                        if (Advertisement.IsReady("dailygifts")) {
                        var options = new ShowOptions();
                        Advertisement.Show("dailygifts", options);
                        adBufferTimer =0;
                        }
                    });
                    interstitialAd.InterstitialAdWillLogImpression = (delegate() {
                        Debug.Log("Interstitial ad logged impression.");
                    });
                    interstitialAd.InterstitialAdDidClick = (delegate() {
                        Debug.Log("Interstitial ad clicked.");
                    });

                    // Initiate the request to load the ad.
                    interstitialAd.LoadAd();

                }
                }
        }
        }
    }

    /// <summary>
    /// Waits the given seconds with WaitForSeconds, which follows scaled time, then turns on the
    /// purchase hint. It has to be started with StartCoroutine, as SpeciesClick does, for the wait
    /// to take place.
    /// </summary>
    private IEnumerator tutorialtopurchaseshark(float wait){
        yield return new WaitForSeconds(wait);
        gamehandtutorialtopurchaseshark.SetActive (true);
    }

    /// <summary>
    /// Adds one species' benefit to the per-second rate, then credits one tick of the new rate to
    /// the coins, without charging anything. For example, a rate of 10 plus a benefit of 5 gives
    /// 15, and coins of 100 become 115. All three keys must hold numeric text, since double.Parse
    /// throws on anything else.
    /// </summary>
    void commonShark(int value){
        //species purchase
        double tempPerSec = double.Parse(PlayerPrefs.GetString("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("speciesBenifit" + value));
        PlayerPrefs.SetString("gamePerSecondValue",tempPerSec.ToString());
        // When Atuna1 is 1, the rate label also shows the saved titanBonus text as a percentage.
        // This method only displays the bonus and does not add it to the stored rate.
        if(PlayerPrefs.GetInt("Atuna1")==1){
            gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) +  " Coins/Sec + " + PlayerPrefs.GetString("titanBonus") + " %";
        }else{
            gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec";
        }

        //common
        double gameCoinAdd = double.Parse(PlayerPrefs.GetString("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("gameCoins"));
        PlayerPrefs.SetString("gameCoins",gameCoinAdd.ToString());
        gameCoinLabel.text = Calculations(PlayerPrefs.GetString("gameCoins"));
    }

    /// <summary>
    /// Buys one emoji of species value for coins. Species 0–5, 6–11 and 12–17 go to three areas,
    /// each counted by its own key (boxcount, boxcount1, boxcount2) and limited to 16. If the
    /// purchase fits, it deducts the price, adds the benefit to the rate, raises the price, updates
    /// the counters and spawns the emoji. Too few coins opens storePopUp instead. A full area, or a
    /// value outside 0–17, opens the area-full popup.
    /// </summary>
    void commonSharkCoin(int value){

        if(PlayerPrefs.GetInt("boxcount") <16 && value>=0 && value <=5){
            double ind0,ind0CoinPrice0,ind0CoinPrice1;
            // Coins and price are compared as parsed doubles, and nothing changes unless the
            // player can pay the full price.
            if (double.Parse (PlayerPrefs.GetString ("gameCoins")) >= double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value))) {
                ind0 = double.Parse(PlayerPrefs.GetString("gameCoins")) - double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value));
                PlayerPrefs.SetString ("gameCoins", ind0.ToString ());
                gameCoinLabel.text = Calculations (PlayerPrefs.GetString ("gameCoins"));
                double tempPerSec = double.Parse(PlayerPrefs.GetString("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("speciesBenifit" + value));
                PlayerPrefs.SetString("gamePerSecondValue",tempPerSec.ToString());
                if(PlayerPrefs.GetInt("Atuna1")==1){
                    gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec + " + PlayerPrefs.GetString("titanBonus") + " %";
                }else{
                    gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec";
                }
    //Increase coin price by 15%
                ind0CoinPrice0 = double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value)) * 115;
                ind0CoinPrice1 = ind0CoinPrice0 / 100;
                PlayerPrefs.SetString ("speciesCoinPrice" + value, ind0CoinPrice1.ToString ());
                speciesCoinLabel [value].text = Calculations (PlayerPrefs.GetString ("speciesCoinPrice" + value));
                PlayerPrefs.SetInt("totalpurchased",PlayerPrefs.GetInt("totalpurchased") + 1);
    // id. purchase count purchased till now
                int face = PlayerPrefs.GetInt("speciesPurchased" + value);
                face = face + 1;
                PlayerPrefs.SetInt("speciesPurchased" + value,face);
                speciesPurchasedLabel [value].text = "- " + PlayerPrefs.GetInt ("speciesPurchased" + value).ToString () + " purchased"; 

                // The prefab is spawned at this manager's position and then reparented to the
                // first area's screen. Assigning transform.parent keeps world scale, so localScale
                // is reset to 1 to fit the new parent.
                GameObject obj = Instantiate(sharks[value], transform.position, Quaternion.identity);
                obj.transform.parent = bg1Screen.transform;
                obj.transform.localScale = new Vector3(1,1,1);
                // Until tutorial4 equals 1, the first child is placed at its parent's origin
                // rather than at a random spot. Random.Range with int arguments excludes the
                // maximum, so x falls in -215 to 229 and y in -130 to 224.
                if(PlayerPrefs.GetInt("tutorial4") == 1){
                    obj.transform.GetChild(0).localPosition = new Vector3(Random.Range(-215,230),Random.Range(-130,225),0);
                }else{
                    obj.transform.GetChild(0).localPosition = new Vector3(0, 0, 0);

                }
                // The spawned object and its first child are both named with the 1-based species
                // number, the same number used in the "shark" key on the next line.
                obj.name = (value + 1).ToString();
                obj.transform.GetChild(0).name = (value + 1).ToString();
                PlayerPrefs.SetInt("shark"+(value+1) , PlayerPrefs.GetInt("shark"+(value+1)) +1);
                // The area counter rises by one per spawn. Once it reaches 16, further purchases
                // for this area take the full-popup branch at the end.
                PlayerPrefs.SetInt("boxcount",PlayerPrefs.GetInt("boxcount") + 1);
            } else {
                storePopUp.SetActive(true);
            }
        }else if(PlayerPrefs.GetInt("boxcount1") <16 && value>=6 && value <=11){
            double ind0,ind0CoinPrice0,ind0CoinPrice1;
            if (double.Parse (PlayerPrefs.GetString ("gameCoins")) >= double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value))) {
                ind0 = double.Parse(PlayerPrefs.GetString("gameCoins")) - double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value));
                PlayerPrefs.SetString ("gameCoins", ind0.ToString ());
                gameCoinLabel.text = Calculations (PlayerPrefs.GetString ("gameCoins"));
                double tempPerSec = double.Parse(PlayerPrefs.GetString("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("speciesBenifit" + value));
                PlayerPrefs.SetString("gamePerSecondValue",tempPerSec.ToString());
                if(PlayerPrefs.GetInt("Atuna1")==1){
                    gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec + " + PlayerPrefs.GetString("titanBonus") + " %";
                }else{
                    gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec";
                }
    //Increase coin price by 15%
                ind0CoinPrice0 = double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value)) * 115;
                ind0CoinPrice1 = ind0CoinPrice0 / 100;
                PlayerPrefs.SetString ("speciesCoinPrice" + value, ind0CoinPrice1.ToString ());
                speciesCoinLabel [value].text = Calculations (PlayerPrefs.GetString ("speciesCoinPrice" + value));
                PlayerPrefs.SetInt("totalpurchased",PlayerPrefs.GetInt("totalpurchased") + 1);
    // id. purchase count purchased till now
                int face = PlayerPrefs.GetInt("speciesPurchased" + value);
                face = face + 1;
                PlayerPrefs.SetInt("speciesPurchased" + value,face);
                speciesPurchasedLabel [value].text = "- " + PlayerPrefs.GetInt ("speciesPurchased" + value).ToString () + " purchased"; 

                GameObject obj = Instantiate(sharks[value], transform.position, Quaternion.identity);
                obj.transform.parent = bg2Screen.transform;
                obj.transform.localScale = new Vector3(1,1,1);
                obj.transform.GetChild(0).localPosition = new Vector3(Random.Range(-215,230),Random.Range(-130,225),0);
                obj.name = (value + 1).ToString();
                obj.transform.GetChild(0).name = (value + 1).ToString();
                PlayerPrefs.SetInt("shark"+(value+1) , PlayerPrefs.GetInt("shark"+(value+1)) +1);
                PlayerPrefs.SetInt("boxcount1",PlayerPrefs.GetInt("boxcount1") + 1);
            } else {
                storePopUp.SetActive(true);
            }
        }else if(PlayerPrefs.GetInt("boxcount2") <16 && value>=12 && value <=17){
            double ind0,ind0CoinPrice0,ind0CoinPrice1;
            if (double.Parse (PlayerPrefs.GetString ("gameCoins")) >= double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value))) {
                ind0 = double.Parse(PlayerPrefs.GetString("gameCoins")) - double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value));
                PlayerPrefs.SetString ("gameCoins", ind0.ToString ());
                gameCoinLabel.text = Calculations (PlayerPrefs.GetString ("gameCoins"));
                double tempPerSec = double.Parse(PlayerPrefs.GetString("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("speciesBenifit" + value));
                PlayerPrefs.SetString("gamePerSecondValue",tempPerSec.ToString());
                if(PlayerPrefs.GetInt("Atuna1")==1){
                    gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec + " + PlayerPrefs.GetString("titanBonus") + " %";
                }else{
                    gamePerSecondLabel.text = Calculations(PlayerPrefs.GetString("gamePerSecondValue")) + " Coins/Sec";
                }
    //Increase coin price by 15%
                ind0CoinPrice0 = double.Parse (PlayerPrefs.GetString ("speciesCoinPrice" + value)) * 115;
                ind0CoinPrice1 = ind0CoinPrice0 / 100;
                PlayerPrefs.SetString ("speciesCoinPrice" + value, ind0CoinPrice1.ToString ());
                speciesCoinLabel [value].text = Calculations (PlayerPrefs.GetString ("speciesCoinPrice" + value));
                PlayerPrefs.SetInt("totalpurchased",PlayerPrefs.GetInt("totalpurchased") + 1);
    // id. purchase count purchased till now
                int face = PlayerPrefs.GetInt("speciesPurchased" + value);
                face = face + 1;
                PlayerPrefs.SetInt("speciesPurchased" + value,face);
                speciesPurchasedLabel [value].text = "- " + PlayerPrefs.GetInt ("speciesPurchased" + value).ToString () + " purchased"; 

                GameObject obj = Instantiate(sharks[value], transform.position, Quaternion.identity);
                obj.transform.parent = bg3Screen.transform;
                obj.transform.localScale = new Vector3(1,1,1);
                obj.transform.GetChild(0).localPosition = new Vector3(Random.Range(-215,230),Random.Range(-130,225),0);
                obj.name = (value + 1).ToString();
                obj.transform.GetChild(0).name = (value + 1).ToString();
                PlayerPrefs.SetInt("shark"+(value+1) , PlayerPrefs.GetInt("shark"+(value+1)) +1);
                PlayerPrefs.SetInt("boxcount2",PlayerPrefs.GetInt("boxcount2") + 1);
            } else {
                storePopUp.SetActive(true);
            }
        }else{
            // Reached when the chosen area is full or value is outside 0–17. The three checks run
            // in order and each overwrites the sprite choice, so when several counters equal 16
            // the highest-numbered full area is shown, which may not be the area this purchase
            // targeted. If no counter equals 16, the sprites keep their previous state.
            NarwhalFullPopUp.SetActive(true);
        if(PlayerPrefs.GetInt("boxcount") == 16){
        AreaFullpopupSprites[0].SetActive(true);
        AreaFullpopupSprites[1].SetActive(false);
        AreaFullpopupSprites[2].SetActive(false);
        AreaFullpopupSprites[3].SetActive(false);
        AreaFullpopupSprites[4].SetActive(false);
        }
        if(PlayerPrefs.GetInt("boxcount1") == 16){
        AreaFullpopupSprites[0].SetActive(false);
        AreaFullpopupSprites[1].SetActive(true);
        AreaFullpopupSprites[2].SetActive(false);
        AreaFullpopupSprites[3].SetActive(false);
        AreaFullpopupSprites[4].SetActive(false);
        }
        if(PlayerPrefs.GetInt("boxcount2") == 16){
        AreaFullpopupSprites[0].SetActive(false);
        AreaFullpopupSprites[1].SetActive(false);
        AreaFullpopupSprites[2].SetActive(true);
        AreaFullpopupSprites[3].SetActive(false);
        AreaFullpopupSprites[4].SetActive(false);
        }
        }
        // Called after every outcome, including the not-enough-coins and full-area paths.
        sharkScripts ();
    }
}
