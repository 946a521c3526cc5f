using System.Collections.Generic;
using System.Linq;
using AudienceNetwork;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>J14-J22, J25 and J27: eggs, the alien panel, areas, menu, stats, achievements, store,
/// rewarded video, magnets, popups and the other options.</summary>
public class PanelTests : GameTest {

	/// <summary>Launches once (seeds the tables), sets the keys as a saved game holds them, launches again.</summary>
	void LaunchWith (params (string key, object value)[] prefs) {
		// The first launch seeds the default tables; the keys are written after it so they replace
		// the seeded values when the second launch reads them.
		Launch ();
		foreach (var (key, value) in prefs) {
			// Boxed ints go to SetInt and anything else is cast to string, so values must be ints
			// or strings; any other type throws InvalidCastException at the cast.
			if (value is int i) {
				PlayerPrefs.SetInt (key, i);
			} else {
				PlayerPrefs.SetString (key, (string)value);
			}
		}
		Launch ();
	}

	GameObject[] Screens () {
		// The seven area screens in a fixed order; OnlyScreen compares the names of the active
		// ones.
		return new[] { gm.bg1Screen, gm.bg2Screen, gm.bg3Screen, gm.bg4Screen, gm.bgAlien1Screen, gm.bgAlien2Screen, gm.titansScreen };
	}

	void OnlyScreen (GameObject screen, int music) {
		// Comparing sequences instead of counts makes a failure show which screens or clip indices
		// were active; among the first five clips only the given index may be on.
		Assert.Equal (new[] { screen.name }, Screens ().Where (s => s.activeSelf).Select (s => s.name));
		Assert.Equal (new[] { music }, Enumerable.Range (0, 5).Where (i => gm.MusicClips [i].activeSelf));
	}

	/// <summary>
	/// Child names in index order, used to see what a screen has spawned, such as hatched aliens or
	/// magnets.
	/// </summary>
	static List<string> Names (GameObject parent) {
		var names = new List<string> ();
		for (int i = 0; i < parent.transform.childCount; i++) {
			names.Add (parent.transform.GetChild (i).name);
		}
		return names;
	}

	// ---- J14 alien egg ----

	[Fact]
	public void AnEggCostsItsPriceAndHatchesAFirstAlienWithItsPopup () {
		Launch ();
		// marsClick starts the warp, so the wait lets the alien area become active before the egg
		// button is used.
		host.Click ("marsClick");
		host.Wait (1);
		host.Click ("eggBtnClick");
		host.Wait (1);
		// The seeded 2000 rubies are spent in full, so the first egg costs 2000 and the price then
		// rises by one to 2001.
		Assert.Equal ("0", Pref ("gameRubies"));
		Assert.Equal ("0", gm.gameRubiesLabel.text);
		Assert.Equal ("2001", Pref ("eggCost"));
		Assert.Equal ("2001", gm.gameEggCostLabel.text);
		Assert.Equal (new[] { "1.1" }, Names (gm.bgAlien1Screen));
		Assert.Equal (1, PlayerPrefs.GetInt ("alien1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("totalEggs"));
		Assert.Equal (0, PlayerPrefs.GetInt ("egg"));
		// The ruby rate starts at zero, so after one hatch it equals the first kind's benefit of
		// 1.9.
		Assert.Equal ("1.9", Pref ("gameRubiesPerSecondValue"));
		Assert.Equal ("1.9 Emeralds/Min", gm.gameRubiesPerSecondLabel.text);
		Assert.True (gm.NewNarwhalPopup.activeSelf);
		Assert.Equal ("Smiley Alien", gm.newNarwhalnameLabel.text);
		// Only popup sprite 18, the first alien's picture, may be on among the 30.
		Assert.Equal (new[] { 18 }, Enumerable.Range (0, 30).Where (i => gm.newPopupNaewhal [i].activeSelf));
		Assert.Equal (1, PlayerPrefs.GetInt ("alien1Popup"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void EggQualityFiveHatchesOnlyKindsOneToSixAndAddsEachBenefit () {
		// A million rubies covers ten eggs priced 2000 to 2009: 20045 is spent, leaving 979955,
		// and the price ends at 2010.
		LaunchWith (("AlienEggQuality", 5), ("gameRubies", "1000000"));
		host.Click ("marsClick");
		host.Wait (1);
		for (int i = 0; i < 10; i++) {
			host.Click ("eggBtnClick");
			// The 0.3 s waits let each egg burst before the next click, since a second click on an
			// unburst egg buys nothing.
			host.Wait (0.3f);
		}
		// Ruby benefits for kinds 1 to 6, indexed kind minus one to line up with count.
		double[] benefit = { 1.9, 3.8, 7.5, 15, 30, 60 };
		int[] count = Enumerable.Range (1, 6).Select (k => PlayerPrefs.GetInt ("alien" + k)).ToArray ();
		Assert.Equal (10, count.Sum ());
		// Every child name must be 1.1 to 1.6, so no kind above 6 was hatched.
		Assert.Equal (10, Names (gm.bgAlien1Screen).Count (n => n.StartsWith ("1.") && n.Length == 3 && n [2] >= '1' && n [2] <= '6'));
		// The exact mix is left open: the test asks for at least three kinds and at least one of
		// kind 6, the top kind at quality 5.
		Assert.True (count.Count (c => c > 0) >= 3 && count [5] > 0);
		// The rate must be the sum of count times benefit; for example 4 of kind 1 and 6 of kind 6
		// give 4 × 1.9 + 6 × 60 = 367.6.
		Assert.Equal (Enumerable.Range (0, 6).Sum (k => count [k] * benefit [k]), Num ("gameRubiesPerSecondValue"), 6);
		Assert.Equal ("2010", Pref ("eggCost"));
		Assert.Equal (1000000 - Enumerable.Range (2000, 10).Sum (), Num ("gameRubies"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void AnEggIsNotBoughtShortOfRubiesNorTwiceBeforeItBursts () {
		// A price of 2500 is above the seeded 2000 rubies, so the click must change nothing.
		LaunchWith (("eggCost", "2500"));
		host.Click ("marsClick");
		host.Wait (1);
		host.Click ("eggBtnClick");
		host.Wait (1);
		Assert.Equal ("2000", Pref ("gameRubies"));
		Assert.Equal ("2500", Pref ("eggCost"));
		Assert.Equal (0, PlayerPrefs.GetInt ("totalEggs"));
		Assert.False (gm.NewNarwhalPopup.activeSelf);

		PlayerPrefs.SetString ("gameRubies", "10000");
		// Two direct handler calls with no wait between check that the second one does not buy:
		// only 2500 leaves the 10000.
		gm.eggBtnClick ();
		gm.eggBtnClick ();
		host.Wait (1);
		Assert.Equal ("7500", Pref ("gameRubies"));
		Assert.Equal (1, PlayerPrefs.GetInt ("totalEggs"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void SixteenAliensShowTheAreaFullPopupInsteadOfAnEgg () {
		// Sixteen of kind 1 count as a full area, so the egg button shows the full popup with its
		// fourth sprite and spends nothing.
		LaunchWith (("alien1", 16));
		host.Click ("marsClick");
		host.Wait (1);
		host.Click ("eggBtnClick");
		Assert.True (gm.NarwhalFullPopUp.activeSelf);
		Assert.Equal (new[] { 3 }, Enumerable.Range (0, 5).Where (i => gm.AreaFullpopupSprites [i].activeSelf));
		Assert.Equal ("2000", Pref ("gameRubies"));
		Assert.Equal (0, PlayerPrefs.GetInt ("egg"));
	}

	// ---- J15 egg quality and alien panel ----

	[Fact]
	public void EggQualityRisesThroughFiveTiersRubiesThenDiamonds () {
		Launch ();
		// The first tier costs 3.00K rubies and the seeded 2000 are short, so the click opens the
		// store instead of upgrading.
		host.Click ("AlienEggQualityCoinsClick");
		Assert.True (gm.storePopUp.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("AlienEggQuality"));
		gm.storePopUp.SetActive (false);

		// 183000 pays exactly for the three ruby tiers, 3000 + 30000 + 150000, leaving the 0
		// checked below.
		PlayerPrefs.SetString ("gameRubies", "183000");
		var tiers = new[] {
			(price: "30.00K", desp: "2 -> 3", coins: true),
			(price: "150K", desp: "3 -> 4", coins: true),
			(price: "40", desp: "4 -> 5", coins: false),
		};
		for (int t = 0; t < 3; t++) {
			host.Click ("AlienEggQualityCoinsClick");
			Assert.Equal (t + 1, PlayerPrefs.GetInt ("AlienEggQuality"));
			// After each step the label shows the next tier's price; once the next tier costs
			// diamonds, the coin label stays at 150K and the diamond button is shown instead.
			Assert.Equal (tiers [t].coins ? tiers [t].price : "150K", gm.upgradeCoinLabel [10].text);
			Assert.Equal (tiers [t].desp, gm.upgradeDesplabel [10].text);
			Assert.Equal (tiers [t].coins, gm.upgradeCoins [10].activeSelf);
			Assert.Equal (!tiers [t].coins, gm.upgradeDaimond [10].activeSelf);
		}
		Assert.Equal ("0", Pref ("gameRubies"));
		Assert.Equal ("40", gm.upgradeDiamondLabel [10].text);

		// At quality 3 the next tier costs 40 diamonds and none are held, so the store opens and
		// the tier stays at 3.
		host.Click ("AlienEggQualityCoinsClick");
		Assert.True (gm.storePopUp.activeSelf);
		Assert.Equal (3, PlayerPrefs.GetInt ("AlienEggQuality"));
		// 120 diamonds cover the last two tiers, 40 then 80, leaving 0.
		PlayerPrefs.SetString ("gameDaimond", "120");
		host.Click ("AlienEggQualityCoinsClick");
		Assert.Equal (4, PlayerPrefs.GetInt ("AlienEggQuality"));
		Assert.Equal ("80", Pref ("gameDaimond"));
		Assert.Equal ("80", gm.upgradeDiamondLabel [10].text);
		Assert.Equal ("5 -> 6", gm.upgradeDesplabel [10].text);
		host.Click ("AlienEggQualityCoinsClick");
		Assert.Equal (5, PlayerPrefs.GetInt ("AlienEggQuality"));
		Assert.Equal ("0", Pref ("gameDaimond"));
		Assert.Equal ("0", gm.gameDiamondLabel.text);
		// At quality 5 the text reads Max 6 and both price buttons are hidden.
		Assert.Equal ("Max 6", gm.upgradeDesplabel [10].text);
		Assert.False (gm.upgradeCoins [10].activeSelf);
		Assert.False (gm.upgradeDaimond [10].activeSelf);
	}

	[Fact]
	public void AlienPanelTabsSwitchAndTheUpgradeTabFollowsTheTier () {
		Launch ();
		host.Click ("alienShopClick");
		// From the first area alienShopClick does not open the alien panel; after the warp to the
		// alien area below, it does.
		Assert.False (gm.speciesUpgradeOutfitShopAlien.activeSelf);

		host.Click ("alienUpgradeClick");
		Assert.True (gm.speciesUpgradeOutfitShopAlien.activeSelf);
		Assert.True (gm.scrollUpgradeAlien.activeSelf);
		Assert.False (gm.scrollShopAlien.activeSelf);
		Assert.True (gm.AlientabsActiveDeactive [1].activeSelf);
		Assert.False (gm.AlientabsActiveDeactive [0].activeSelf);
		Assert.True (gm.upgradeCoins [10].activeSelf);
		Assert.Equal ("3.00K", gm.upgradeCoinLabel [10].text);
		Assert.False (gm.alienUpgradeTab.activeSelf);

		host.Click ("alienShopTabClick");
		Assert.True (gm.scrollShopAlien.activeSelf);
		Assert.False (gm.scrollUpgradeAlien.activeSelf);
		Assert.True (gm.AlientabsActiveDeactive [0].activeSelf);
		Assert.False (gm.AlientabsActiveDeactive [1].activeSelf);

		// With these keys set the upgrade tab is expected to show its notify icon and a diamond
		// price, and a second click on the tab clears the icon.
		PlayerPrefs.SetInt ("alien6Popup", 1);
		PlayerPrefs.SetInt ("AlienEggQualityCoins", 3);
		host.Click ("alienUpgradeTabClick");
		Assert.True (gm.scrollUpgradeAlien.activeSelf);
		Assert.True (gm.alienUpgradeTab.activeSelf);
		Assert.True (gm.AlienupgradeNotifyIcon.activeSelf);
		Assert.True (gm.upgradeDaimond [10].activeSelf);
		Assert.False (gm.upgradeCoins [10].activeSelf);
		host.Click ("alienUpgradeTabClick");
		Assert.False (gm.AlienupgradeNotifyIcon.activeSelf);

		// AlienEggQualityCoins at 5 makes the row show the max text with neither price button.
		PlayerPrefs.SetInt ("AlienEggQualityCoins", 5);
		host.Click ("alienUpgradeClick");
		Assert.Equal ("Max 6", gm.upgradeDesplabel [10].text);
		Assert.False (gm.upgradeCoins [10].activeSelf || gm.upgradeDaimond [10].activeSelf);

		host.Click ("totalAllAlienClose");
		Assert.False (gm.speciesUpgradeOutfitShopAlien.activeSelf);
		host.Click ("marsClick");
		host.Wait (1);
		host.Click ("alienShopClick");
		Assert.True (gm.speciesUpgradeOutfitShopAlien.activeSelf);
		Assert.True (gm.scrollShopAlien.activeSelf);
	}

	// ---- J16 area navigation ----

	[Fact]
	public void WorldsSwitchAfterTheWarpWithTheirHudMusicAndAnAd () {
		Launch ();
		AdMob.testInterstitialReady = true;
		UI2DSpriteAnimation warp = gm.warp.GetComponent<UI2DSpriteAnimation> ();

		host.Click ("marsClick");
		Assert.False (gm.bgAlien1Screen.activeSelf);
		host.Wait (1);
		OnlyScreen (gm.bgAlien1Screen, 3);
		Assert.True (gm.marsCoins.activeSelf && gm.alienBottomButtons.activeSelf && gm.alienbar.activeSelf && gm.mars.activeSelf);
		Assert.False (gm.earthCoins.activeSelf || gm.earthBottomButtons.activeSelf || gm.earthbar.activeSelf || gm.earth.activeSelf);
		// Each switch plays the warp animation once; the screen changes only after the one-second
		// wait.
		Assert.Equal (1, warp.playCount);
		Assert.Equal (1, AdMob.interstitialsShown);

		host.Click ("titansClick");
		Assert.False (gm.titansScreen.activeSelf);
		host.Wait (1);
		OnlyScreen (gm.titansScreen, 4);
		Assert.True (gm.sunsCoins.activeSelf && gm.titanBottomButtons.activeSelf && gm.titanbar.activeSelf && gm.titans.activeSelf);
		Assert.False (gm.marsCoins.activeSelf || gm.alienBottomButtons.activeSelf || gm.alienbar.activeSelf);
		Assert.Equal (2, warp.playCount);
		Assert.Equal (2, AdMob.interstitialsShown);

		// Leaving the titans area needs the Atuna1 flag, as the next test shows.
		PlayerPrefs.SetInt ("Atuna1", 1);
		host.Click ("earthClick");
		host.Wait (1);
		OnlyScreen (gm.bg1Screen, 1);
		Assert.True (gm.earthCoins.activeSelf && gm.earthBottomButtons.activeSelf && gm.earthbar.activeSelf && gm.earth.activeSelf);
		Assert.False (gm.sunsCoins.activeSelf || gm.titanBottomButtons.activeSelf || gm.titanbar.activeSelf || gm.titans.activeSelf);
		Assert.Equal (3, warp.playCount);
		Assert.Equal (3, AdMob.interstitialsShown);
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void TitansAreLeftOnlyWithAtuna1 () {
		Launch ();
		host.Click ("titansClick");
		host.Wait (1);
		host.Click ("earthClick");
		// Without Atuna1 neither the earth nor the mars button leaves the titans area, and the
		// warp does not play again.
		host.Click ("marsClick");
		host.Wait (1);
		OnlyScreen (gm.titansScreen, 4);
		Assert.Equal (1, gm.warp.GetComponent<UI2DSpriteAnimation> ().playCount);

		PlayerPrefs.SetInt ("Atuna1", 1);
		host.Click ("marsClick");
		host.Wait (1);
		OnlyScreen (gm.bgAlien1Screen, 3);
		host.Click ("earthClick");
		host.Wait (1);
		OnlyScreen (gm.bg1Screen, 1);
	}

	[Fact]
	public void AdsFallBackToAudienceNetworkAndStopForNoAdsBuyers () {
		Launch ();
		InterstitialAd.fillAds = true;
		host.Click ("marsClick");
		Assert.Equal (1, InterstitialAd.shown);

		// purchasednoadsSE stops interstitials from both networks on later switches, even with
		// AdMob ready.
		PlayerPrefs.SetInt ("purchasednoadsSE", 1);
		AdMob.testInterstitialReady = true;
		host.Click ("earthClick");
		host.Wait (1);
		host.Click ("marsClick");
		host.Wait (1);
		host.Click ("titansClick");
		Assert.Equal (0, AdMob.interstitialsShown);
		Assert.Equal (1, InterstitialAd.shown);
	}

	[Fact]
	public void AreaButtonsShowOneScreenWithItsMusic () {
		Launch ();
		// The sun object is turned on by hand to see which buttons hide it: the first area's keeps
		// it, the second area's hides it.
		gm.sunObject.SetActive (true);
		host.Click ("Bg1ScreenClick");
		Assert.True (gm.sunObject.activeSelf);

		host.Click ("Bg2ScreenClick");
		OnlyScreen (gm.bg2Screen, 1);
		Assert.False (gm.sunObject.activeSelf);
		host.Click ("Bg3ScreenClick");
		OnlyScreen (gm.bg3Screen, 1);
		// stars sets the fourth area's level text, here Level 3, and that area plays music clip 2.
		PlayerPrefs.SetInt ("stars", 3);
		host.Click ("Bg4ScreenClick");
		OnlyScreen (gm.bg4Screen, 2);
		Assert.Equal ("Level 3", gm.holynarLevellabel.text);
		host.Click ("BgAlien1ScreenClick");
		OnlyScreen (gm.bgAlien1Screen, 3);
		Assert.False (gm.SpeciesObject.activeSelf);
		host.Click ("BgAlien2ScreenClick");
		OnlyScreen (gm.bgAlien2Screen, 3);
		Assert.False (gm.alienShipAlien.activeSelf);
		host.Click ("Bg1ScreenClick");
		OnlyScreen (gm.bg1Screen, 1);

		// Owning an alien 12 makes alienShipAlien active on entering the second alien area, at (0,
		// -250); without one it stayed hidden above.
		PlayerPrefs.SetInt ("alien12", 1);
		host.Click ("BgAlien2ScreenClick");
		Assert.True (gm.alienShipAlien.activeSelf);
		Assert.Equal (new Vector3 (0, -250, 0), gm.alienShipAlien.transform.localPosition);
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J17 menu and settings ----

	[Fact]
	public void MenuOpensAfterTutorial7AndSettingsFollowTheStoredFlags () {
		Launch ();
		// The menu stays shut until tutorial7 is set.
		host.Click ("MenuClick");
		Assert.False (gm.menu.activeSelf);
		PlayerPrefs.SetInt ("tutorial7", 1);
		host.Click ("MenuClick");
		Assert.True (gm.menu.activeSelf);
		host.Click ("MenuClose");
		Assert.False (gm.menu.activeSelf);

		host.Click ("MenuClick");
		host.Click ("settingsClick");
		Assert.True (gm.settings.activeSelf);
		Assert.False (gm.menu.activeSelf);
		// With the sound and music keys unset (0), settings show the off buttons, and clicking
		// them writes 1 and silences the audio.
		Assert.True (gm.musicoff.activeSelf && gm.soundoff.activeSelf);
		Assert.False (gm.musicon.activeSelf || gm.soundon.activeSelf);

		host.Click ("SoundOff");
		host.Click ("MusicOff");
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.False (gm.audio.enabled);
		Assert.False (gm.mainaud.activeSelf);
		host.Click ("settingsClose");
		Assert.False (gm.settings.activeSelf);
		// The on buttons are hidden by hand so the reopen shows settingsClick itself turning them
		// on when the keys are 1.
		gm.musicon.SetActive (false);
		gm.soundon.SetActive (false);
		host.Click ("settingsClick");
		Assert.True (gm.musicon.activeSelf && gm.soundon.activeSelf);
		Assert.False (gm.musicoff.activeSelf || gm.soundoff.activeSelf);

		host.Click ("SoundOn");
		host.Click ("MusicOn");
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("music"));
		Assert.True (gm.audio.enabled);
		Assert.True (gm.mainaud.activeSelf);
		Assert.True (gm.musicoff.activeSelf && gm.soundoff.activeSelf);
		Assert.False (gm.musicon.activeSelf || gm.soundon.activeSelf);

		// A music value of 2 is neither value the handlers write, and settings treat it like 0 by
		// showing the off button.
		PlayerPrefs.SetInt ("music", 2);
		host.Click ("settingsClick");
		Assert.True (gm.musicoff.activeSelf);
		Assert.False (gm.musicon.activeSelf);
	}

	// ---- J18 stats ----

	static readonly int[] creatureSlots = Enumerable.Range (6, 18).Concat (Enumerable.Range (27, 12)).ToArray ();

	/// <summary>
	/// creatureSlots holds stat rows 6 to 23 for the 18 earth creatures and 27 to 38 for the 12
	/// aliens.
	/// </summary>
	[Fact]
	public void StatsShowTheCountersAndHideUnfoundNames () {
		Launch ();
		// Each counter gets a distinct value, 4 for the first key up to 9 for the last, so a row
		// showing another key's value fails.
		string[] keys = { "totalrecreation", "totalmerge", "sharkmerge", "totalpurchased", "totalAbducted", "totalEggs" };
		for (int i = 0; i < keys.Length; i++) {
			PlayerPrefs.SetInt (keys [i], 4 + i);
		}
		PlayerPrefs.SetInt ("sharkstats1", 5);
		gm.menu.SetActive (true);
		host.Click ("statsClick");
		Assert.True (gm.stats.activeSelf);
		Assert.False (gm.menu.activeSelf);
		// The rows for the six counters, in the same order as keys and names.
		int[] slots = { 1, 2, 4, 5, 25, 26 };
		string[] names = { "Total Recreation", "Total Merges Done", "Merges Done", "Emojis Purchased", "Abducted Emojis", "Alien Egg Purchased" };
		for (int i = 0; i < slots.Length; i++) {
			Assert.Equal (names [i], gm.statNames [slots [i]].text);
			Assert.Equal ((4 + i).ToString (), gm.statValues [slots [i]].text);
		}
		// No creature has its Popup flag, so every creature name is hidden, yet row 7 still shows
		// sharkstats1 and the last alien row shows 0.
		Assert.All (creatureSlots, s => Assert.Equal ("?????", gm.statNames [s].text));
		Assert.Equal ("5", gm.statValues [7].text);
		Assert.Equal ("0", gm.statValues [38].text);
		host.Click ("statsClose");
		Assert.False (gm.stats.activeSelf);
	}

	[Fact]
	public void EachCreatureSlotReadsItsOwnFlagAndCounter () {
		Launch ();
		// Stats keys are one below the kind while Popup keys use the kind: kind k reads
		// sharkstats(k-1) into row 5+k and alienstats(k-1) into row 26+k, so kind 2 shows 102 in
		// row 7.
		for (int k = 1; k <= 18; k++) {
			PlayerPrefs.SetInt ("shark" + k + "Popup", 1);
			PlayerPrefs.SetInt ("sharkstats" + (k - 1), 100 + k);
		}
		for (int k = 1; k <= 12; k++) {
			PlayerPrefs.SetInt ("alien" + k + "Popup", 1);
			PlayerPrefs.SetInt ("alienstats" + (k - 1), 200 + k);
		}
		host.Click ("statsClick");
		for (int k = 1; k <= 18; k++) {
			Assert.Equal ((100 + k).ToString (), gm.statValues [5 + k].text);
		}
		for (int k = 1; k <= 12; k++) {
			Assert.Equal ((200 + k).ToString (), gm.statValues [26 + k].text);
		}
		Assert.Equal ("Mr Smiley Alpha", gm.statNames [6].text);
		Assert.Equal ("Mr Bawling", gm.statNames [23].text);
		Assert.Equal ("Smiley Alien", gm.statNames [27].text);
		Assert.Equal ("Confulian", gm.statNames [38].text);
		// With every Popup flag set, all 30 creature rows must show distinct, non-empty names.
		Assert.Equal (30, creatureSlots.Select (s => gm.statNames [s].text).Where (n => n != "?????" && n != "").Distinct ().Count ());
	}

	// ---- J19 achievements panel ----

	[Fact]
	public void AchievementsPanelTicksEarnedOnesAndLocksTheRest () {
		Launch ();
		PlayerPrefs.SetInt ("achivement0", 1);
		PlayerPrefs.SetInt ("achivement25", 1);
		// A value of 2 does not count as earned: only keys set to 1 get a tick, and the rest show
		// a lock.
		PlayerPrefs.SetInt ("achivement7", 2);
		gm.menu.SetActive (true);
		host.Click ("achivementsClick");
		Assert.True (gm.achivements.activeSelf);
		Assert.False (gm.menu.activeSelf);
		for (int a = 0; a < 26; a++) {
			Assert.Equal (a == 0 || a == 25, gm.AchivementTick [a].activeSelf);
			Assert.Equal (a != 0 && a != 25, gm.achivementLocks [a].activeSelf);
		}
		host.Click ("achivementsClose");
		Assert.False (gm.achivements.activeSelf);
	}

	// ---- J20 store purchases ----

	static readonly string[] packs = {
		"sharkdoublebalanceClick", "sharkdoublemoneypersecondClick", "Diamonds60Click", "Diamonds200Click",
		"Diamonds500Click", "Diamonds1200Click", "Diamonds3500Click", "KRubies300Click"
	};

	[Fact]
	public void UnpaidPurchasesGrantNothingAndHideTheLoadingPopup () {
		// The rate is set to 5 so that a doubling pack wrongly granted while unpaid would show up
		// as a change.
		LaunchWith (("gamePerSecondValue", "5"));
		foreach (string pack in packs) {
			// The loading popup is forced on before each click so each failed purchase is seen
			// closing it.
			gm.loadingPopUp.SetActive (true);
			host.Click (pack);
			Assert.False (gm.loadingPopUp.activeSelf);
		}
		// Restore grants nothing either: balances keep their seeded values, the banner stays and
		// no product is recorded.
		host.Click ("Restoreclick");
		Assert.Equal ("3000", Pref ("gameCoins"));
		Assert.Equal ("5", Pref ("gamePerSecondValue"));
		Assert.Equal ("0", Pref ("gameDaimond"));
		Assert.Equal ("2000", Pref ("gameRubies"));
		Assert.Equal (0, PlayerPrefs.GetInt ("purchasednoadsSE"));
		Assert.False (AdMob.bannerDestroyed);
		Assert.Empty (IAP.purchased);
	}

	[Fact]
	public void PaidPacksCreditTheirAmounts () {
		LaunchWith (("gamePerSecondValue", "5"));
		IAP.testPaid = true;
		host.Click ("sharkdoublebalanceClick");
		Assert.Equal ("6000", Pref ("gameCoins"));
		Assert.Equal ("6.00K", gm.gameCoinLabel.text);
		host.Click ("sharkdoublemoneypersecondClick");
		Assert.Equal ("10", Pref ("gamePerSecondValue"));
		Assert.Equal ("10 Coins/Sec", gm.gamePerSecondLabel.text);
		// Running diamond totals: 60, then +200 = 260, +500 = 760, +1200 = 1960, +3500 = 5460,
		// shown as 5.46K.
		string[] diamonds = { "60", "260", "760", "1960", "5460" };
		for (int i = 0; i < diamonds.Length; i++) {
			gm.loadingPopUp.SetActive (true);
			host.Click (packs [2 + i]);
			Assert.Equal (diamonds [i], Pref ("gameDaimond"));
			Assert.False (gm.loadingPopUp.activeSelf);
		}
		Assert.Equal ("5.46K", gm.gameDiamondLabel.text);
		host.Click ("KRubies300Click");
		// The 300K rubies pack adds 300000 to the seeded 2000, giving 302000.
		Assert.Equal ("302000", Pref ("gameRubies"));
		Assert.Equal ("302K", gm.gameRubiesLabel.text);
		Assert.Equal (new[] { "emojidoublebalance", "emojidoublemoneypersecond", "60diamondsemoji", "200diamondsemoji",
			"500diamondsemoji", "1200diamondsemoji", "3500diamondsemoji", "300krubiesemoji" }, IAP.purchased);
	}

	// ---- J21 rewarded video ----

	[Fact]
	public void AFinishedVideoPaysADiamondAndTheButtonReturnsAfter600Ticks () {
		// The video button is expected to show only once tutorialfinish is set.
		LaunchWith (("tutorialfinish", 1));
		Assert.True (gm.watchadObject.activeSelf);
		Advertisement.readyPlacements ["magicball"] = ShowResult.Finished;
		host.Click ("VideoClick");
		Assert.False (gm.watchadObject.activeSelf);
		Assert.Equal ("1", Pref ("gameDaimond"));
		Assert.Equal ("1", gm.gameDiamondLabel.text);
		// The button stays hidden through 600 ticks and returns on the next one.
		host.Wait (600);
		Assert.False (gm.watchadObject.activeSelf);
		host.Wait (1);
		Assert.True (gm.watchadObject.activeSelf);
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void ASkippedVideoOrAnAdMobOnePaysNothingAndEachClickRestartsTheWait () {
		LaunchWith (("tutorialfinish", 1));
		Advertisement.readyPlacements ["magicball"] = ShowResult.Skipped;
		// Clicking at 300 and again later shows each click restarts the wait: 400 more ticks, 700
		// since launch, still leave the button hidden.
		host.Wait (300);
		host.Click ("VideoClick");
		Assert.False (gm.watchadObject.activeSelf);
		Advertisement.readyPlacements ["magicball"] = ShowResult.Finished;
		// With an AdMob rewarded ad ready, that ad takes the click and pays nothing, even though
		// the Unity placement would now finish.
		AdMob.testRewardedReady = true;
		host.Click ("VideoClick");
		Assert.Equal ("0", Pref ("gameDaimond"));
		host.Wait (400);
		Assert.False (gm.watchadObject.activeSelf);
	}

	// ---- J22 magnets ----

	[Fact]
	public void AMagnetAppearsOnceTwoOfAKindShareTheFirstArea () {
		// Both magnet flags are set so a magnet may spawn in the first area.
		LaunchWith (("NarwhalMagnetfirstinstance", 1), ("NarwhalMagnetActivate", 1));
		host.Click ("Shark1CoinsClick");
		// A single creature brings no magnet, even after waiting 9.
		host.Wait (9);
		Assert.DoesNotContain ("magent0", Names (gm.bg1Screen));
		// The second buy starts the count: no magnet 7 later, one magnet at 8, and still only one
		// after 10 more, so it does not spawn twice.
		host.Click ("Shark1CoinsClick");
		host.Wait (7);
		Assert.DoesNotContain ("magent0", Names (gm.bg1Screen));
		host.Wait (1);
		Assert.Single (Names (gm.bg1Screen), "magent0");
		host.Wait (10);
		Assert.Single (Names (gm.bg1Screen), "magent0");
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void MagnetTogglesFlipTheFlagAndSpritesAndGateTheMagnet () {
		LaunchWith (("NarwhalMagnetfirstinstance", 1), ("NarwhalMagnetActivate", 0));
		host.Click ("Shark1CoinsClick");
		host.Click ("Shark1CoinsClick");
		host.Wait (10);
		Assert.DoesNotContain ("magent0", Names (gm.bg1Screen));
		// The first area's toggle flips NarwhalMagnetActivate and swaps sprites 0 and 1; once it
		// is on, the waiting pair brings a magnet within 8.
		host.Click ("activateDeactivateMagentBG1");
		Assert.Equal (1, PlayerPrefs.GetInt ("NarwhalMagnetActivate"));
		Assert.True (gm.magentsUiSprites [0].activeSelf);
		Assert.False (gm.magentsUiSprites [1].activeSelf);
		host.Wait (8);
		Assert.Single (Names (gm.bg1Screen), "magent0");
		host.Click ("activateDeactivateMagentBG1");
		Assert.Equal (0, PlayerPrefs.GetInt ("NarwhalMagnetActivate"));
		Assert.True (gm.magentsUiSprites [1].activeSelf);
		Assert.False (gm.magentsUiSprites [0].activeSelf);

		// The second area's toggle does the same for the big magnet key with sprites 2 and 3.
		host.Click ("activateDeactivateMagentBG2");
		Assert.Equal (1, PlayerPrefs.GetInt ("BigNarwhalMagnetActivate"));
		Assert.True (gm.magentsUiSprites [2].activeSelf);
		Assert.False (gm.magentsUiSprites [3].activeSelf);
		host.Click ("activateDeactivateMagentBG2");
		Assert.Equal (0, PlayerPrefs.GetInt ("BigNarwhalMagnetActivate"));
		Assert.True (gm.magentsUiSprites [3].activeSelf);
		Assert.False (gm.magentsUiSprites [2].activeSelf);
	}

	[Fact]
	public void BigAndHugeMagnetsComeToTheSecondAndThirdAreas () {
		LaunchWith (("gameCoins", "1000000000"), ("BigNarwhalMagnetfirstinstance", 1), ("BigNarwhalMagnetActivate", 1),
			("HugeNarwhalMagnetfirstinstance", 1), ("HugeNarwhalMagnetActivate", 1));
		host.Click ("Bg2ScreenClick");
		host.Click ("Shark7CoinsClick");
		host.Click ("Shark7CoinsClick");
		// The second area's magnet appears 11 after the two kind 7 buys, and the third area's
		// appears 15 after the two kind 13 buys.
		host.Wait (10);
		Assert.DoesNotContain ("magent1", Names (gm.bg2Screen));
		host.Wait (1);
		Assert.Single (Names (gm.bg2Screen), "magent1");
		host.Click ("Bg3ScreenClick");
		host.Click ("Shark13CoinsClick");
		host.Click ("Shark13CoinsClick");
		host.Wait (14);
		Assert.DoesNotContain ("magent2", Names (gm.bg3Screen));
		host.Wait (1);
		Assert.Single (Names (gm.bg3Screen), "magent2");
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J25 popups ----

	[Fact]
	public void PopupClosesKeepTheirOnceOnlyFlags () {
		Launch ();
		// Closing this popup turns the sun object on only once shark15Popup is set, writing
		// sunObject 1; clicking the sun writes 2 and hides it, and later closes leave it off.
		gm.NewNarwhalPopup.SetActive (true);
		host.Click ("NewNarwhalPopupClose");
		Assert.False (gm.NewNarwhalPopup.activeSelf);
		Assert.False (gm.sunObject.activeSelf);

		PlayerPrefs.SetInt ("shark15Popup", 1);
		gm.NewNarwhalPopup.SetActive (true);
		host.Click ("NewNarwhalPopupClose");
		Assert.True (gm.sunObject.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("sunObject"));
		host.Click ("SunobjectClick");
		Assert.Equal (2, PlayerPrefs.GetInt ("sunObject"));
		Assert.False (gm.sunObject.activeSelf);
		Assert.True (gm.titanSunPopup.activeSelf);
		gm.NewNarwhalPopup.SetActive (true);
		host.Click ("NewNarwhalPopupClose");
		Assert.False (gm.sunObject.activeSelf);
		// The titan sun popup's button warps to the titans area.
		host.Click ("titanSunPopupClick");
		Assert.False (gm.titanSunPopup.activeSelf);
		host.Wait (1);
		OnlyScreen (gm.titansScreen, 4);

		// The first merge popup close shows the upgrade hand 0.5 later; a second close does not
		// bring it back.
		gm.mergePopup.SetActive (true);
		host.Click ("mergePopupClose");
		Assert.False (gm.mergePopup.activeSelf);
		Assert.False (gm.gamehandtutorialtoupgrade.activeSelf);
		host.Wait (0.5f);
		Assert.True (gm.gamehandtutorialtoupgrade.activeSelf);
		gm.gamehandtutorialtoupgrade.SetActive (false);
		gm.mergePopup.SetActive (true);
		host.Click ("mergePopupClose");
		host.Wait (1);
		Assert.False (gm.gamehandtutorialtoupgrade.activeSelf);
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void EachPopupButtonOpensOrClosesWhatItNames () {
		Launch ();
		// Buying kind 7 right after launch opens the store popup; No just closes it, while Yes
		// opens the shop panel on its shop tab.
		host.Click ("Shark7CoinsClick");
		Assert.True (gm.storePopUp.activeSelf);
		host.Click ("storePopupNoClick");
		Assert.False (gm.storePopUp.activeSelf);
		Assert.False (gm.speciesUpgradeOutfitShop.activeSelf);
		host.Click ("Shark7CoinsClick");
		host.Click ("storePopupYesClick");
		Assert.False (gm.storePopUp.activeSelf);
		Assert.True (gm.speciesUpgradeOutfitShop.activeSelf && gm.scrollShop.activeSelf);
		Assert.False (gm.scrollSpecies.activeSelf || gm.tabsActiveDeactive [2].activeSelf);

		host.Click ("moreGamesClick");
		Assert.True (gm.moreGamesPopup.activeSelf);
		host.Click ("moreGamesPopupClose");
		Assert.False (gm.moreGamesPopup.activeSelf);

		// Each popup is forced on and its close handler must turn it off; the handler name is the
		// assert message, so a failure names it.
		var closes = new (GameObject popup, string handler)[] {
			(gm.alienNarwhalPopup, "NewAlienNarwhalPopupClose"), (gm.holynarwhalPopup, "holynarwhalPopupClose"),
			(gm.NarwhalFullPopUp, "NarwhalFullPopUpclose"), (gm.alienArrivePopup, "alienArrivePopupClose")
		};
		foreach (var (popup, handler) in closes) {
			popup.SetActive (true);
			host.Click (handler);
			Assert.False (popup.activeSelf, handler);
		}
	}

	// ---- J27 other options ----

	[Fact]
	public void OtherOptionsOpenTheirPagesAndResetStartsOver () {
		Launch ();
		host.Click ("rateUs");
		Assert.Equal (1, EtceteraAndroid.reviewPageOpened);
		gm.inlinewebView.SetActive (true);
		host.Click ("feedbackClose");
		Assert.False (gm.inlinewebView.activeSelf);
		string[] links = { "feedback", "LikeUs", "moreGamesgamedev", "moreGamesoil", "moreGamestubetycoon", "moreGamesdiamond",
			"moreGamessocialnetwork", "moreGamespetpugs", "moreGameshomeDesign", "moreGamesCafe" };
		foreach (string link in links) {
			host.Click (link);
		}
		// Each link must open a different URL in click order: feedback first, the studio page
		// second, and every more-games link under one shared prefix.
		Assert.Equal (links.Length, Application.openedURLs.Distinct ().Count ());
		Assert.Equal ("https://feedback.example/form", Application.openedURLs [0]);
		Assert.Equal ("https://studio.example/", Application.openedURLs [1]);
		Assert.All (Application.openedURLs.Skip (2), url => Assert.StartsWith ("http://moregames.example/", url));

		// A changed coin value checks that Reset clears saved keys and not only seeded ones; Reset
		// also asks the engine to quit.
		PlayerPrefs.SetString ("gameCoins", "99");
		gm.Reset ();
		Assert.True (Engine.quitRequested);
		Assert.False (PlayerPrefs.HasKey ("runonlyonce") || PlayerPrefs.HasKey ("gameCoins") || PlayerPrefs.HasKey ("speciesCoinPrice0"));
		// Relaunching after Reset seeds from scratch again: 3000 coins, with runonlyonce back at
		// 1.
		Launch ();
		Assert.Equal ("3000", Pref ("gameCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("runonlyonce"));
	}
}
