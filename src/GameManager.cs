/*
 * Runs the main game loop for a Unity scene. Awake and Start rebuild saved creatures and boxes
 * from PlayerPrefs, and on the first run they also fill in default prices and balances. After
 * that, once-per-second InvokeRepeating callbacks advance coin and emerald income, achievement
 * checks, the ship arrival counter and the ad timers. All balances are kept as strings in
 * PlayerPrefs; each tick parses them to double, changes them and writes them back, so PlayerPrefs
 * is the state these callbacks share. Start also sets up purchases, ads, analytics and Android
 * notifications, and UI buttons call the public handlers for the menu, settings, rewarded video
 * and reset.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

using AudienceNetwork;

using Prime31;

public partial class GameManager : MonoBehaviour {
	/// <summary>
	/// Popups, panels, labels and prefabs are assigned in the inspector. This file mostly shows or
	/// hides them with SetActive, or instantiates prefabs and parents them under scene objects.
	/// </summary>
	public GameObject alienNarwhalPopup, achivements, fusionBarPopUp, holynarwhalPopup, mergePopup, NarwhalFullPopUp;
	public GameObject NewTitanPopup, settings, speciesPedia, speciesUpgradeOutfitShop, speciesUpgradeOutfitShopAlien;
	public GameObject speciesUpgradeOutfitShopTitans, stats, submarinePopUp, TitanPopup, alienPopupyesNo, alienShipBubble;
	public GameObject alienBottomButtons, alienbar, earth, earthBottomButtons, earthbar, earthCoins, mars, marsCoins, sunsCoins;
	public GameObject titanBottomButtons, titanbar, warp, alienUpgradeTab, AlienupgradeNotifyIcon, Diamond, diamondAnimation;
	public GameObject eggAnimation, loadingPopUp, scrollShopAlien, scrollUpgradeAlien, gamehandspecieswaitclick;
	public GameObject scrollOutfit, scrollOutfitPreview, scrollShop, scrollSpecies, scrollUpgrade, speciesNotifyIcon;
	public GameObject blast, blastParent, cam, inlinewebView, soundoff, soundon, watchadObject, mainaud, menu, musicoff, musicon;
	public GameObject box, boxFill, gamehandboxClick, gamehandtutorialtopurchaseshark, gamehandtutorialtopurchasesharkclose;
	public GameObject gamehandtutorialtoupgrade, pillfill, storePopUp;
	public GameObject[] AchivementTick, achivementLocks, AlientabsActiveDeactive, AreaFullpopupSprites, MusicClips;
	public GameObject[] magentsUiSprites, tabsActiveDeactive, upgradeCoins, upgradeDaimond, magents, pills, sharks, aliens;
	public UILabel gameDiamondLabel, gameEggCostLabel, gameRubiesLabel, gameRubiesPerSecondLabel, gamesSunslabel, holynarLevellabel;
	public UILabel[] speciesCoinLabel, speciesDiamondLabel, speciesPurchasedLabel, statNames, statValues;
	public UILabel[] upgradeCoinLabel, upgradeDiamondLabel, upgradeDesplabel;
	public Camera myCamera;
	public AudioSource audio;
	public AudioClip[] IngameAudios;
	public Vector3 vectorBoxPosition;
	public int[] GameValue, GameValueAlien;
	public string[] GameString, GameStringAlien;
	public bool alienAcquirSharkAlien, alienshipEffectAlien;
	/// <summary>
	/// There is one script array per creature kind: eighteen shark kinds and twelve alien kinds,
	/// matching the counts Awake loops over.
	/// </summary>
	public Shark1[] myScriptObjectsShark1;
	public Shark2[] myScriptObjectsShark2;
	public Shark3[] myScriptObjectsShark3;
	public Shark4[] myScriptObjectsShark4;
	public Shark5[] myScriptObjectsShark5;
	public Shark6[] myScriptObjectsShark6;
	public Shark7[] myScriptObjectsShark7;
	public Shark8[] myScriptObjectsShark8;
	public Shark9[] myScriptObjectsShark9;
	public Shark10[] myScriptObjectsShark10;
	public Shark11[] myScriptObjectsShark11;
	public Shark12[] myScriptObjectsShark12;
	public Shark13[] myScriptObjectsShark13;
	public Shark14[] myScriptObjectsShark14;
	public Shark15[] myScriptObjectsShark15;
	public Shark16[] myScriptObjectsShark16;
	public Shark17[] myScriptObjectsShark17;
	public Shark18[] myScriptObjectsShark18;
	public Alien1[] myScriptObjectsAlien1;
	public Alien2[] myScriptObjectsAlien2;
	public Alien3[] myScriptObjectsAlien3;
	public Alien4[] myScriptObjectsAlien4;
	public Alien5[] myScriptObjectsAlien5;
	public Alien6[] myScriptObjectsAlien6;
	public Alien7[] myScriptObjectsAlien7;
	public Alien8[] myScriptObjectsAlien8;
	public Alien9[] myScriptObjectsAlien9;
	public Alien10[] myScriptObjectsAlien10;
	public Alien11[] myScriptObjectsAlien11;
	public Alien12[] myScriptObjectsAlien12;
	/// <summary>
	/// Created only inside waitforAdmob, when the AdMob interstitial is not ready. It is kept in a
	/// field so its load delegate can call Show on the same instance.
	/// </summary>
	InterstitialAd interstitialAd;
	/// <summary>
	/// Both are looked up once in Start with FindObjectOfType. submarineCoolClick writes to cdt, so
	/// it needs a CountDownTimer to exist in the scene and Start to have run first.
	/// </summary>
	SpecialFoodTimer sft;
	CountDownTimer cdt;
	/// <summary>
	/// Per-second counters, each raised by its own InvokeRepeating callback. timer is raised by
	/// timerFun. timerAlien is raised by timerAlienFun and goes back to 0 at 60. ingamewaitTime is
	/// raised by waittimeingame, watchadcount by nextwatchAd (VideoClick resets it), and
	/// adBufferTimer by BufferTime.
	/// </summary>
	int timer, timerAlien, ingamewaitTime, watchadcount, adBufferTimer, mycount, mycountAlien;
	/// <summary>
	/// boxposition is overwritten by every box placed in Start, so it ends up holding the local x
	/// of the last box placed.
	/// </summary>
	int spawnPillValue, spawnBoxvalue, boxposition;
	/// <summary>
	/// Delay in seconds for the submarine notification, chosen in Start from the saved "Submarine"
	/// level. For any level outside 1–9 it keeps its current value.
	/// </summary>
	public int notifyNum;
	int MagnetTimerBG1, MagnetTimerBG2, MagnetTimerBG3, magnetCountBg1, magnetCountBg2, magnetCountBg3;
	/// <summary>
	/// Hold the ids returned by scheduleNotification. onedays holds the submarine notification, and
	/// the other three hold the fixed-delay reminders.
	/// </summary>
	int onedays, threedays, sevendays, twelvedays;
	bool sunobjectbool, waitForBurst, alienAcquirShark;
	
	
	#region unity funtions
	/// <summary>
	/// Places the saved creatures of every kind ("shark1" … "shark18", "alien1" … "alien12")
	/// before Start. "boxCountInst" starts again from 0, so Start adds just the boxes.
	/// </summary>
	void Awake () {
		PlayerPrefs.SetInt ("boxCountInst", 0);
		// Save keys are 1-based but the indices passed on are 0-based. For example, with "shark3"
		// saved as 2, commonInstantiateAwake(2) runs twice. A kind with no key reads as 0 and
		// places nothing.
		for (int k = 1; k <= 18; k++) {
			for (int i = 0; i < PlayerPrefs.GetInt ("shark" + k); i++) {
				commonInstantiateAwake (k - 1);
			}
		}
		// Same pattern for the twelve alien kinds: "alien1" through "alien12" map to indices 0–11.
		for (int j = 1; j <= 12; j++) {
			for (int i = 0; i < PlayerPrefs.GetInt ("alien" + j); i++) {
				commonInstantiateAwakeAlien (j - 1);
			}
		}
	}

	void Start () {
		// All eleven callbacks start after 1 s and repeat every 1 s. The counters below treat one
		// call as one second, so changing a period here changes every threshold they check (30,
		// 60, 600).
		InvokeRepeating("spwanBox",1,1);
		InvokeRepeating("timerFun",1,1);
		InvokeRepeating("spwanPill",1,1);
		InvokeRepeating("timerAlienFun",1,1);
		
		InvokeRepeating("magentBG1",1,1);
		InvokeRepeating("magentBG2",1,1);
		InvokeRepeating("magentBG3",1,1);
		InvokeRepeating("Ship",1,1);
		InvokeRepeating("nextwatchAd",1,1);
		InvokeRepeating("waittimeingame",1,1);
		InvokeRepeating("BufferTime",1,1);
		
		#region setting all variables to default
		// First-run seeding is guarded by "runonlyonce". Reset calls PlayerPrefs.DeleteAll, which
		// clears that flag, so the next launch writes all of these defaults again.
		if (PlayerPrefs.GetInt ("runonlyonce") == 0) {
			
			/* species price coins */
			PlayerPrefs.SetString ("speciesCoinPrice0", "560");
			PlayerPrefs.SetString ("speciesCoinPrice1", "1565");
			PlayerPrefs.SetString ("speciesCoinPrice2", "4390");
			PlayerPrefs.SetString ("speciesCoinPrice3", "12292");
			PlayerPrefs.SetString ("speciesCoinPrice4", "34418");
			PlayerPrefs.SetString ("speciesCoinPrice5", "96380");
			PlayerPrefs.SetString ("speciesCoinPrice6", "269864");
			PlayerPrefs.SetString ("speciesCoinPrice7", "755620");
			PlayerPrefs.SetString ("speciesCoinPrice8", "1800000");
			PlayerPrefs.SetString ("speciesCoinPrice9", "5150000");
			PlayerPrefs.SetString ("speciesCoinPrice10", "10900000");
			PlayerPrefs.SetString ("speciesCoinPrice11", "46400000");
			PlayerPrefs.SetString ("speciesCoinPrice12", "130000000");
			PlayerPrefs.SetString ("speciesCoinPrice13", "364100000");
			PlayerPrefs.SetString ("speciesCoinPrice14", "1000000000");
			PlayerPrefs.SetString ("speciesCoinPrice15", "2840000000");
			PlayerPrefs.SetString ("speciesCoinPrice16", "8000000000");
			// Amounts are stored as strings because PlayerPrefs.SetInt only holds 32-bit values.
			// 22400000000 is more than ten times int.MaxValue (2147483647), and the code reads
			// these keys back with double.Parse.
			PlayerPrefs.SetString ("speciesCoinPrice17", "22400000000");
			
			/* species benifit */
			PlayerPrefs.SetString ("speciesBenifit0", "0.5");
			PlayerPrefs.SetString ("speciesBenifit1", "0.5");
			PlayerPrefs.SetString ("speciesBenifit2", "1.0");
			PlayerPrefs.SetString ("speciesBenifit3", "1.5");
			PlayerPrefs.SetString ("speciesBenifit4", "2.0");
			PlayerPrefs.SetString ("speciesBenifit5", "2.5");
			PlayerPrefs.SetString ("speciesBenifit6", "3.0");
			PlayerPrefs.SetString ("speciesBenifit7", "3.5");
			PlayerPrefs.SetString ("speciesBenifit8", "4.0");
			PlayerPrefs.SetString ("speciesBenifit9", "4.5");
			PlayerPrefs.SetString ("speciesBenifit10", "5.0");
			PlayerPrefs.SetString ("speciesBenifit11", "5.5");
			PlayerPrefs.SetString ("speciesBenifit12", "6.0");
			PlayerPrefs.SetString ("speciesBenifit13", "6.5");
			PlayerPrefs.SetString ("speciesBenifit14", "7.0");
			PlayerPrefs.SetString ("speciesBenifit15", "7.5");
			PlayerPrefs.SetString ("speciesBenifit16", "8.0");
			PlayerPrefs.SetString ("speciesBenifit17", "8.5");
			PlayerPrefs.SetString ("speciesBenifit18", "9.0");
			
			/* species price diamond */
			PlayerPrefs.SetString ("speciesDaimondPrice0", "1");
			PlayerPrefs.SetString ("speciesDaimondPrice1", "1");
			PlayerPrefs.SetString ("speciesDaimondPrice2", "2");
			PlayerPrefs.SetString ("speciesDaimondPrice3", "2");
			PlayerPrefs.SetString ("speciesDaimondPrice4", "3");
			PlayerPrefs.SetString ("speciesDaimondPrice5", "3");
			PlayerPrefs.SetString ("speciesDaimondPrice6", "4");
			PlayerPrefs.SetString ("speciesDaimondPrice7", "4");
			PlayerPrefs.SetString ("speciesDaimondPrice8", "5");
			PlayerPrefs.SetString ("speciesDaimondPrice9", "5");
			PlayerPrefs.SetString ("speciesDaimondPrice10", "6");
			PlayerPrefs.SetString ("speciesDaimondPrice11", "6");
			PlayerPrefs.SetString ("speciesDaimondPrice12", "7");
			PlayerPrefs.SetString ("speciesDaimondPrice13", "7");
			PlayerPrefs.SetString ("speciesDaimondPrice14", "8");
			PlayerPrefs.SetString ("speciesDaimondPrice15", "8");
			PlayerPrefs.SetString ("speciesDaimondPrice16", "9");
			PlayerPrefs.SetString ("speciesDaimondPrice17", "9");
			
			/* upgrade coin */
			PlayerPrefs.SetString ("upgradeCoinPrice0", "0");
			// Upgrade indices are not ordered by cost. For example, index 3 costs 5000000 while
			// index 4 costs 10000, so a UI slot's index should not be read as its tier.
			PlayerPrefs.SetString ("upgradeCoinPrice1", "200");
			PlayerPrefs.SetString ("upgradeCoinPrice2", "500");
			PlayerPrefs.SetString ("upgradeCoinPrice3", "5000000");
			PlayerPrefs.SetString ("upgradeCoinPrice4", "10000");
			PlayerPrefs.SetString ("upgradeCoinPrice5", "450000000");
			PlayerPrefs.SetString ("upgradeCoinPrice6", "80000");
			PlayerPrefs.SetString ("upgradeCoinPrice7", "4000000");
			PlayerPrefs.SetString ("upgradeCoinPrice8", "30000");
			PlayerPrefs.SetString ("upgradeCoinPrice9", "300000000");
			PlayerPrefs.SetString ("upgradeCoinPrice10", "3000");
			PlayerPrefs.SetString ("upgradeCoinPrice11", "1000000000");
			
			/* upgrade dimond */
			PlayerPrefs.SetString ("upgradeDaimondPrice0", "5");
			PlayerPrefs.SetString ("upgradeDaimondPrice1", "20");
			PlayerPrefs.SetString ("upgradeDaimondPrice2", "10");
			PlayerPrefs.SetString ("upgradeDaimondPrice3", "10");
			PlayerPrefs.SetString ("upgradeDaimondPrice4", "10");
			PlayerPrefs.SetString ("upgradeDaimondPrice5", "15");
			PlayerPrefs.SetString ("upgradeDaimondPrice6", "10");
			PlayerPrefs.SetString ("upgradeDaimondPrice7", "15");
			PlayerPrefs.SetString ("upgradeDaimondPrice8", "5");
			PlayerPrefs.SetString ("upgradeDaimondPrice9", "15");
			PlayerPrefs.SetString ("upgradeDaimondPrice10", "40");
			PlayerPrefs.SetString ("upgradeDaimondPrice11", "15");
			
			/* Alien Egg */
			PlayerPrefs.SetString ("alienBenifit0", "1.9");
			// Each alien kind's benefit is about double the one before: 1.9, 3.8, 7.5, 15, and so
			// on up to 3840 at index 11.
			PlayerPrefs.SetString ("alienBenifit1", "3.8");
			PlayerPrefs.SetString ("alienBenifit2", "7.5");
			PlayerPrefs.SetString ("alienBenifit3", "15");
			PlayerPrefs.SetString ("alienBenifit4", "30");
			PlayerPrefs.SetString ("alienBenifit5", "60");
			PlayerPrefs.SetString ("alienBenifit6", "120");
			PlayerPrefs.SetString ("alienBenifit7", "240");
			PlayerPrefs.SetString ("alienBenifit8", "480");
			PlayerPrefs.SetString ("alienBenifit9", "960");
			PlayerPrefs.SetString ("alienBenifit10", "1920");
			PlayerPrefs.SetString ("alienBenifit11", "3840");
			
			/* upgrade desp */
			PlayerPrefs.SetString ("upgradeDesp0", "(Doubles Coin Production for 2 hrs)");
			PlayerPrefs.SetString ("upgradeDesp1", "");
			PlayerPrefs.SetString ("upgradeDesp2", "");
			PlayerPrefs.SetString ("upgradeDesp3", "");
			PlayerPrefs.SetString ("upgradeDesp4", "");
			PlayerPrefs.SetString ("upgradeDesp5", "");
			PlayerPrefs.SetString ("upgradeDesp6", "");
			PlayerPrefs.SetString ("upgradeDesp7", "");
			PlayerPrefs.SetString ("upgradeDesp8", "");
			PlayerPrefs.SetString ("upgradeDesp9", "");
			PlayerPrefs.SetString ("upgradeDesp10", "");
			PlayerPrefs.SetString ("upgradeDesp11", "");
			
			/* starting values */
			PlayerPrefs.SetString ("gameCoins", "3000");
			PlayerPrefs.SetString ("gameDaimond", "0");
			PlayerPrefs.SetString ("gamePerSecondValue", "0");
			PlayerPrefs.SetString ("gameRubies", "2000");
			PlayerPrefs.SetInt ("NarwhalDelivery", 11);
			PlayerPrefs.SetInt ("FusionBar", 58);
			PlayerPrefs.SetInt ("PillDelivery", 120);
			PlayerPrefs.SetString ("gameRubiesPerSecondValue", "0");
			PlayerPrefs.SetString ("eggCost", "2000");
			PlayerPrefs.SetInt ("PillEffect", 15);
			PlayerPrefs.SetInt ("AtomicFever", 5);
			PlayerPrefs.SetInt ("AlienEggQuality", 0);
			PlayerPrefs.SetString ("totalsuns", "1");
			
			PlayerPrefs.SetInt ("NarwhalMagnet", 8);
			PlayerPrefs.SetInt ("BigNarwhalMagnet", 11);
			PlayerPrefs.SetInt ("HugeNarwhalMagnet", 15);
			
			/* titan system */
			PlayerPrefs.SetString ("titanBonus", "0");
			
			/* upgrade titan with sun values */
			PlayerPrefs.SetString ("upgradetitansuns0", "1");
			PlayerPrefs.SetString ("upgradetitansuns1", "1");
			PlayerPrefs.SetString ("upgradetitansuns2", "2");
			PlayerPrefs.SetString ("upgradetitansuns3", "5");
			PlayerPrefs.SetString ("upgradetitansuns4", "8");
			PlayerPrefs.SetString ("upgradetitansuns5", "12");
			
			/* upgrade titan with sun desp */
			PlayerPrefs.SetString ("upgradetitansunsDesp0", "");
			PlayerPrefs.SetString ("upgradetitansunsDesp1", "");
			PlayerPrefs.SetString ("upgradetitansunsDesp2", "");
			PlayerPrefs.SetString ("upgradetitansunsDesp3", "");
			PlayerPrefs.SetString ("upgradetitansunsDesp4", "");
			PlayerPrefs.SetString ("upgradetitansunsDesp5", "");
			
			/* titan name */
			PlayerPrefs.SetString ("titanname0", "?????");
			PlayerPrefs.SetString ("titanname1", "?????");
			PlayerPrefs.SetString ("titanname2", "?????");
			PlayerPrefs.SetString ("titanname3", "?????");
			PlayerPrefs.SetString ("titanname4", "?????");
			PlayerPrefs.SetString ("titanname5", "?????");
			
			/* titan desp */
			PlayerPrefs.SetString ("titandisp0", "???????????????");
			PlayerPrefs.SetString ("titandisp1", "???????????????");
			PlayerPrefs.SetString ("titandisp2", "???????????????");
			PlayerPrefs.SetString ("titandisp3", "???????????????");
			PlayerPrefs.SetString ("titandisp4", "???????????????");
			PlayerPrefs.SetString ("titandisp5", "???????????????");
			
			// The flag is written last. If the seeding is interrupted before this line, the next
			// launch runs the whole block again and overwrites every key in it.
			PlayerPrefs.SetInt ("runonlyonce", 1);
		}
		#endregion
		
		// Labels are filled after seeding, so on the first run they already show the default
		// balances.
		gameCoinLabel.text = Calculations (PlayerPrefs.GetString ("gameCoins"));
		gameDiamondLabel.text = Calculations (PlayerPrefs.GetString ("gameDaimond"));
		
		// When "Atuna1" is 1, the per-second text gets " + " followed by the raw titanBonus string
		// and " %". timerFun applies that same bonus to actual income.
		if (PlayerPrefs.GetInt ("Atuna1") == 1) {
			gamePerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gamePerSecondValue")) + " Coins/Sec + " + PlayerPrefs.GetString ("titanBonus")+" %";
		} else {
			gamePerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gamePerSecondValue")) + " Coins/Sec";
		}
		
		
		
		gameRubiesLabel.text = Calculations (PlayerPrefs.GetString ("gameRubies"));
		gameRubiesPerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gameRubiesPerSecondValue")) + "  Emeralds/Min";
		// Egg cost and sun count are shown as stored, without going through Calculations like the
		// other balances.
		gameEggCostLabel.text = PlayerPrefs.GetString ("eggCost");
		gamesSunslabel.text = PlayerPrefs.GetString ("totalsuns");
		
		
		
		/* initiate IAP*/
		string[] store = new string[10] { "emojidoublebalance", 
			"emojidoublemoneypersecond", 
			"60diamondsemoji", 
			"200diamondsemoji", 
			"500diamondsemoji", 
			"1200diamondsemoji", 
			"3500diamondsemoji",
			"300krubiesemoji", 
			"1mrubiesemoji",
			"emojinoads"
		};


		// The same ten product ids are passed as both id arrays to requestProductData.
		string[] productIdentifiers = new string[10] { 
			"emojidoublebalance", 
			"emojidoublemoneypersecond", 
			"60diamondsemoji", 
			"200diamondsemoji", 
			"500diamondsemoji", 
			"1200diamondsemoji", 
			"3500diamondsemoji",
			"300krubiesemoji", 
			"1mrubiesemoji",
			"emojinoads"
		};
		


		/* get all of the product info from apple (optional) */


		IAP.requestProductData( productIdentifiers,store,productList =>
			                       {			
			
				// The callback only logs the returned product list; nothing from it is stored in
				// this method.
				Prime31.Utils.logObject( productList );


			
			} );
		
		// Restores saved boxes: "boxcount" minus "boxCountInst", which Awake set to 0. Both keys
		// are read again on every pass of the loop. For example, boxcount 3 gives three boxes at
		// random local x in [-325, 325) and y in [-170, 250), because the integer Random.Range
		// excludes its upper bound.
		for (int i = 0; i < PlayerPrefs.GetInt ("boxcount") - PlayerPrefs.GetInt ("boxCountInst"); i++) {
			GameObject box_Inst = Instantiate (box, transform.position, Quaternion.identity);
			// The parent is set first and then scale and position are set locally, so the random
			// coordinates are in bg1Screen's space rather than world space.
			box_Inst.transform.parent = bg1Screen.transform;
			box_Inst.transform.localScale = new Vector3 (1f, 1f, 1f);
			box_Inst.transform.localPosition = new Vector3 (UnityEngine.Random.Range (-325, 325), UnityEngine.Random.Range (-170, 250), 0f);
			boxposition = (int)box_Inst.transform.localPosition.x;
			//Instantiate block
		}
		// Both creature caches are filled once here, and SharkAlienScriptsrepeat refreshes them
		// every 5 s starting 1 s later.
		sharkScripts ();
		alienScripts ();
		sft = (SpecialFoodTimer)FindObjectOfType (typeof(SpecialFoodTimer));
		cdt = (CountDownTimer)FindObjectOfType (typeof(CountDownTimer));
		InvokeRepeating("SharkAlienScriptsrepeat",1,5);
		
		#region for loading tutorial
		// First-time tutorial: one box at a fixed spot (0, 200). It is added to "boxcount" so the
		// loop above restores it on later launches.
		if (PlayerPrefs.GetInt ("tutorial") == 0) {
			GameObject box_Inst = Instantiate (box, transform.position, Quaternion.identity);
			box_Inst.transform.parent = bg1Screen.transform;
			box_Inst.transform.localScale = new Vector3 (1f, 1f, 1f);
			box_Inst.transform.localPosition = new Vector3 (0f, 200f, 0f);
			
			PlayerPrefs.SetInt ("boxcount", PlayerPrefs.GetInt ("boxcount") + 1);
			boxposition = (int)box_Inst.transform.localPosition.x;
			
			// tutorial --> setting the fill to zero
			boxFill.transform.localScale = new Vector3 (1f, 0f, 1f);
			// The Box component is removed from this tutorial box only. The fill bar starts empty
			// and the hand pointer is placed 50 units below the box.
			GameObject.Destroy (box_Inst.transform.GetComponent<Box>());
			spawnBoxvalue = 0;
			
			gamehandboxClick.SetActive (true);
			gamehandboxClick.transform.localPosition = new Vector3 (0f, 150f, 0f);
		}
		#endregion
		
		
		/* admob ad play */
		if (Advertisement.isSupported && !Advertisement.isInitialized)
		{
			// Unity Ads is initialized only when the platform supports it and it has not already
			// been initialized.
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");		
		}
		
		// The interstitial is requested only when "purchasednoadsSE" is 0, and waitforAdmob tries
		// to show it 5 s later. The rewarded ad below is requested either way.
		if (PlayerPrefs.GetInt ("purchasednoadsSE") == 0) {
			AdMob.requestInterstitial("YOUR_ANDROID_INTERSTITIAL_UNIT_ID","YOUR_IOS_INTERSTITIAL_UNIT_ID");
			StartCoroutine(waitforAdmob(5f));
		}
		
		AdMob.requestRewardBasedAd("YOUR_ANDROID_REWARDED_UNIT_ID","YOUR_IOS_REWARDED_UNIT_ID");
		
		
		/* Flurry Analytics */
		FlurryAnalytics.startSession("YOUR_FLURRY_API_KEY", true);
		
		
		#region for notification time for submarine
		// Maps the submarine level to seconds: 5400 + 1800 × level. Level 1 gives 7200 (2 h) and
		// level 9 gives 21600 (6 h).
		if (PlayerPrefs.GetInt ("Submarine") == 1) {
			notifyNum = 7200;
		}
		if (PlayerPrefs.GetInt ("Submarine") == 2) {
			notifyNum = 9000;
		}

		if (PlayerPrefs.GetInt ("Submarine") == 3) {
			notifyNum = 10800;
		}

		if (PlayerPrefs.GetInt ("Submarine") == 4) {
			notifyNum = 12600;
		}
			
		if (PlayerPrefs.GetInt ("Submarine") == 5) {
		// 4 hour
		notifyNum = 14400;
	}
	if (PlayerPrefs.GetInt ("Submarine") == 6) {
		// 4.5 hour
		notifyNum = 16200;
	}
	if (PlayerPrefs.GetInt ("Submarine") == 7) {
		// 5 hour
		notifyNum = 18000;
	}
	if (PlayerPrefs.GetInt ("Submarine") == 8) {
		// 5.5 hour
		notifyNum = 19800;
	}
	if (PlayerPrefs.GetInt ("Submarine") == 9) {
		// 6 hour
		notifyNum = 21600;
	}
		#endregion
		
		#region local notifications
		//1. 3days
		var notif3days = new AndroidNotificationConfiguration (259200,"Emoji Evolution","Don't you want to see the evolution of Emojis? Check us out!","");
		// Fixed reminder delays: 259200 = 3 × 86400, 604800 = 7 days, and 950400 = 11 days.
		notif3days.extraData = "";
		notif3days.groupKey = "";
		threedays = EtceteraAndroid.scheduleNotification(notif3days);
	

		//1. 7days
		var notif7days = new AndroidNotificationConfiguration (604800,"Emoji Evolution","Have you already unlocked all the mysteries of Emoji Evolution? If not, now is the time!","");
		notif7days.extraData = "";
		notif7days.groupKey = "";
		sevendays = EtceteraAndroid.scheduleNotification(notif7days);
		

		//1. 11days
		var notif12days = new AndroidNotificationConfiguration (950400 ,"Emoji Evolution","Emoji Evolution misses you!","");
		notif12days .extraData = "";
		notif12days .groupKey = "";
		twelvedays = EtceteraAndroid.scheduleNotification(notif12days );
		
		// submarine send notification
		var notif = new AndroidNotificationConfiguration(notifyNum,"Emoji Evolution","Hurry, Your tractor has finished collecting the money for you!","");
		notif.extraData = "";
		notif.groupKey = "";
		// The submarine notification uses notifyNum as its delay. Every launch schedules all four
		// notifications again and keeps the returned ids in fields.
		onedays = EtceteraAndroid.scheduleNotification(notif);
		
		IAP.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		
		// At launch the watch-ad button is visible only once "tutorialfinish" is 1. Otherwise it
		// stays hidden until nextwatchAd's count passes 600.
		if (PlayerPrefs.GetInt ("tutorialfinish") == 1) {
			watchadObject.SetActive(true);
		}else {
			watchadObject.SetActive(false);
		}
		#endregion
		
		OutfitItemCheckList();
		CommonSlider();
	}
	#endregion

	/// <summary>
	/// Every 5 s: refreshes both creature caches.
	/// </summary>
	void SharkAlienScriptsrepeat () {
		sharkScripts ();
		alienScripts ();
	}

	/// <summary>
	/// Every second: while the earth alien ship is shown and has not arrived, counts up to 60,
	/// then flies it in. alienshipeffect resets both for the next visit.
	/// </summary>
	void Ship () {
		// The counter only advances while the ship is active. alienShipOnlyOnce stops it at the
		// arrival point, so alienshipArrival is added once; without the flag, every later tick
		// would add another component.
		if (alienShip.activeSelf && !alienShipOnlyOnce) {
			alienshipCounter++;
			if (alienshipCounter >= 60) {
				alienShipOnlyOnce = true;
				alienShip.AddComponent<alienshipArrival> ();
			}
		}
	}

	#region achivement
	private void waittimeingame(){
		// After 30 ticks, "achivement15" is written again on every tick. The popup appears once
		// because "achive15" is set to 1 right after it is shown.
		ingamewaitTime ++;
		if (ingamewaitTime >= 30) {
			PlayerPrefs.SetInt ("achivement15", 1);
			if (PlayerPrefs.GetInt ("achive15") == 0) {
				achivementLabel.text = "Patience";
				AchivementPopupOkay.SetActive (true);
				PlayerPrefs.SetInt ("achive15", 1);
			}
		}
	}
	#endregion

	private void BufferTime(){
		// Counts seconds since Start at one per tick.
		adBufferTimer++;
	}

	/// <summary>
	/// After the delay this method does nothing unless the tutorial is finished, and it is not
	/// retried. It prefers the AdMob interstitial; otherwise it loads an Audience Network
	/// interstitial that shows itself on load. If that load fails, it falls back to the Unity Ads
	/// "gamelaunch" placement when that placement is ready.
	/// </summary>
	IEnumerator waitforAdmob(float wait)
	{
		yield return new WaitForSeconds(wait);
		
		// if tutorial is completed
		if (PlayerPrefs.GetInt ("tutorialfinish") == 1) {
			
			if(AdMob.isInterstitialReady()){
				AdMob.displayInterstitial();
			}else{
				
				interstitialAd = new InterstitialAd("YOUR_AUDIENCE_NETWORK_PLACEMENT_ID");
				// Register and all delegates are set before LoadAd, so the load or failure
				// callback is in place before the request starts.
				interstitialAd.Register(gameObject);
				
				// Set delegates to get notified on changes or when the user interacts with the ad.
				interstitialAd.InterstitialAdDidLoad = (delegate() {
					Debug.Log("Interstitial ad loaded.");
					interstitialAd.Show();
				});
				interstitialAd.InterstitialAdDidFailWithError = (delegate(string error) {
					Debug.Log("Interstitial ad failed to load with error: " + error);
					
					
					if (Advertisement.IsReady("gamelaunch"))
					{
						var options = new ShowOptions ();
						Advertisement.Show ("gamelaunch", options);
					}
				});
				interstitialAd.InterstitialAdWillLogImpression = (delegate() {
					
					Debug.Log("Interstitial ad logged impression.");
				});
				interstitialAd.InterstitialAdDidClick = (delegate() {
					Debug.Log("Interstitial ad clicked.");
				});
				
				interstitialAd.LoadAd();
			}
		}
	}
	
	#region notifications
	private void ScheduleNotificationForiOSWithMessage(string text, DateTime fireDate)
	{
		
	}
	
	private void ScheduleNotificationForiOSWithMessage3Days(string text, DateTime fireDate)
	{
		
	}
	
	private void ScheduleNotificationForiOSWithMessage7Days(string text, DateTime fireDate)
	{
		
	}
	
	private void ScheduleNotificationForiOSWithMessage12Days(string text, DateTime fireDate)
	{
		
	}
	
	#endregion
	
	#region watchad system
	/// <summary>
	/// Tries the AdMob rewarded ad first, then the Unity Ads "magicball" placement. Only the Unity
	/// Ads path routes its result to HandleShowResult here. The button is hidden and the count
	/// reset even when neither ad was ready, so it comes back after another 600 ticks.
	/// </summary>
	public void VideoClick(){
		
		if (AdMob.isRewardBasedAdReady()) {
			AdMob.showRewardBasedAd();
		}else{
			if (Advertisement.IsReady("magicball"))
			{
				var options = new ShowOptions ();
				options.resultCallback = HandleShowResult;
				Advertisement.Show ("magicball", options);
			}
		}
		
		watchadObject.SetActive (false);
		watchadcount = 0;
	}
	
	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("Video completed.");
			
			// A finished video adds exactly one diamond through the same parse–add–store path used
			// elsewhere. For example, "4" becomes "5" and the label is refreshed.
			double diamondTemp = double.Parse (PlayerPrefs.GetString ("gameDaimond")) + (double)1;
			PlayerPrefs.SetString ("gameDaimond", diamondTemp.ToString ());
			gameDiamondLabel.text = Calculations (PlayerPrefs.GetString ("gameDaimond"));
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			break;
		}
	}
	
	private void nextwatchAd (){
		
		watchadcount++;
		// The comparison is strict, so the button reappears on the 601st tick after a reset.
		if (watchadcount > 600) {
			watchadObject.SetActive(true);
		}
	}
	#endregion
	
	#region other options
	public void rateUs(){
		// Open Review page on Android
		EtceteraAndroid.openReviewPageInPlayStore (false);
	}
	
	public void feedback(){
		Application.OpenURL("https://feedback.example/form");
	}
	
	public void feedbackClose(){
		EtceteraAndroid.inlineWebViewClose();
		inlinewebView.SetActive (false );
	}
	
	public void LikeUs(){
		Application.OpenURL("https://studio.example/");
	}
	
	public void Reset(){
		// Clears every saved key, including "runonlyonce", so the next launch starts from the
		// seeded defaults. Application.Quit has no effect in the editor.
		PlayerPrefs.DeleteAll ();
		Application.Quit ();
	}
	#endregion

	// timer function 
	void timerFun(){
		timer++;
		
		
		#region titan coin system
		// Titan bonus is a percent of the per-second income. For example, per-second 200 and
		// titanBonus 10 give 2000 / 100 = 20 extra, so coins go from 3000 to 3000 + 200 + 20 =
		// 3220 each tick.
		double titanBonusWithCoin = (double.Parse (PlayerPrefs.GetString ("gamePerSecondValue")) * double.Parse (PlayerPrefs.GetString ("titanBonus")));
		
		double coinsPerTitan = titanBonusWithCoin / 100;
		
		//coin per second calculation
		double newcoin = double.Parse (PlayerPrefs.GetString ("gamePerSecondValue")) + double.Parse (PlayerPrefs.GetString ("gameCoins"))+coinsPerTitan;
		PlayerPrefs.SetString ("gameCoins", newcoin.ToString ());
		gameCoinLabel.text = Calculations (PlayerPrefs.GetString ("gameCoins"));
		
		#endregion
		
		#region achivement
		// Thresholds are 1000, 5000 and 1000000 per second. Each "achivementN" flag is rewritten
		// on every tick once its threshold is reached, and each popup appears once. If several are
		// crossed on the same tick, they share achivementLabel and the last one's name is the one
		// left showing.
		if (double.Parse (PlayerPrefs.GetString ("gamePerSecondValue")) >= 1000 ) {
			
			PlayerPrefs.SetInt ("achivement1", 1);
			if (PlayerPrefs.GetInt ("achive1") == 0) {
				achivementLabel.text = "Emoji Bank";
				AchivementPopupOkay.SetActive (true);
				PlayerPrefs.SetInt ("achive1", 1);
			}
		}
		if (double.Parse (PlayerPrefs.GetString ("gamePerSecondValue")) >= 5000 ) {
			
			
			PlayerPrefs.SetInt ("achivement2", 1);
			if (PlayerPrefs.GetInt ("achive2") == 0) {
				achivementLabel.text = "Super Saver";
				AchivementPopupOkay.SetActive (true);
				PlayerPrefs.SetInt ("achive2", 1);
			}
		}
		if (double.Parse (PlayerPrefs.GetString ("gamePerSecondValue")) >= 1000000 ) {
			
			
			PlayerPrefs.SetInt ("achivement3", 1);
			if (PlayerPrefs.GetInt ("achive3") == 0) {
				achivementLabel.text = "Emojinaire";
				AchivementPopupOkay.SetActive (true);
				PlayerPrefs.SetInt ("achive3", 1);
			}
		}
		#endregion
	}

	// to calculate emeralds per minute
	void timerAlienFun(){
		timerAlien ++;
		// Emeralds are added once every 60 ticks, so "gameRubiesPerSecondValue" is applied per
		// minute, matching the "Emeralds/Min" label. For example, a value of 50 turns 2000 into
		// 2050 after 60 s.
		if (timerAlien >= 60) {	// 60
			
			double newAlienEmeraldTemp = double.Parse (PlayerPrefs.GetString ("gameRubiesPerSecondValue")) + double.Parse (PlayerPrefs.GetString ("gameRubies"));
			PlayerPrefs.SetString ("gameRubies", newAlienEmeraldTemp.ToString ());
			gameRubiesLabel.text = Calculations (PlayerPrefs.GetString ("gameRubies"));
			timerAlien = 0;
		}
	}
	#region submarine
	public void submarineCoolClick(){
		submarinePopUp.SetActive (false);
		
		//startTimer
		cdt.activatetimer = true;
		// Restarts the countdown from 0 and saves the current local time with DateTime.ToBinary.
		// The saved string can be turned back into the same DateTime with long.Parse and
		// DateTime.FromBinary.
		cdt.counterValue = 0;
		
		PlayerPrefs.SetString ("sysString",DateTime.Now.ToBinary().ToString());
	}
	#endregion

	#region menu
	public void MenuClick(){
		// The menu opens only once the "tutorial7" step flag is 1; before that, the click is
		// ignored.
		if (PlayerPrefs.GetInt ("tutorial7") == 1) {
			menu.SetActive (true);
		}
	}
	
	public void MenuClose(){
		menu.SetActive (false);
	}
	
	public void speciesPediaClose(){
		speciesPedia.SetActive (false);
		speciesUpgradeOutfitShop.SetActive (false);
	}
	
	#region settings
	public void settingsClick(){
		settings.SetActive (true);
		menu.SetActive (false);
		
		#region music and sound
		// The toggles reflect the stored values 0 or 1. Any other value leaves both objects as
		// they were.
		if (PlayerPrefs.GetInt ("music") == 0) {
			musicon.SetActive (false);
			musicoff.SetActive(true);
		} else if (PlayerPrefs.GetInt ("music") == 1) {
			musicon.SetActive (true);
			musicoff.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("sound") == 0) {
			soundon.SetActive (false);
			soundoff.SetActive(true);
		} else if (PlayerPrefs.GetInt ("sound") == 1) {
			soundon.SetActive (true);
			soundoff.SetActive(false);
		}
		#endregion
	}
	public void blastEffect(){
		// Each call adds a new blast instance at blastParent's local origin with unit scale.
		GameObject effect = (GameObject)Instantiate (blast, transform.position, Quaternion.identity);
		effect.transform.parent = blastParent.transform;
		effect.transform.localScale = new Vector3 (1f, 1f, 1f);
		effect.transform.localPosition = new Vector3 (0, 0, 0);
	}
	public void SoundOn(){
		// SoundOn stores 0 and leaves soundoff visible, which matches how settingsClick shows 0.
		// It turns on the camera's AudioSource, and SoundOff reverses all three steps.
		PlayerPrefs.SetInt ("sound", 0);
		soundon.SetActive (false);
		soundoff.SetActive(true);
		                    
		cam.GetComponent<AudioSource>().enabled = true;
	}
	public void SoundOff(){
		PlayerPrefs.SetInt ("sound", 1);
		soundon.SetActive (true);
		soundoff.SetActive(false);
		                    
		cam.GetComponent<AudioSource>().enabled = false;
	}
	public void MusicOn(){
		// Stores 0, matching settingsClick's display for that value, and activates the main audio
		// object.
		PlayerPrefs.SetInt ("music", 0);
		musicon.SetActive (false);
		musicoff.SetActive(true);
		mainaud.SetActive (true);
	}
	#endregion
	#endregion
}
