using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The economy jobs of JOBS.md: income timers (J02, J03), the Patience popup (J04), box and pill
/// delivery (J05, J06), buying creatures (J07, J08), the species panel (J09), creature and alien
/// drops (J10, J11) and the number labels (J28).
/// </summary>
public class EconomyTests : GameTest {

	/// <summary>A player past the tutorial's box (none in the area), with the flags that code outside src/ sets.</summary>
	void NewPlayer (Action flags) {
		// The tutorial flag is set first, then the caller's flags, and all of them before Launch,
		// so the start-up code reads them.
		PlayerPrefs.SetInt ("tutorial", 1);
		flags ();
		Launch ();
	}

	static void InArea (Transform body) {
		// Only local positions are checked, so the bounds hold relative to the area screen the
		// body sits under; xUnit's InRange includes both ends.
		Assert.InRange (body.localPosition.x, -215, 229);
		Assert.InRange (body.localPosition.y, -130, 224);
	}

	/// <summary>Runs frames until the condition holds (at most the given seconds).</summary>
	void Until (Func<bool> done, float seconds) {
		// The loop runs at most seconds * 10 frames (250 for 25 seconds), checks done before each
		// frame and stops early once done holds; the final assert fails the test if the limit ran
		// out first.
		for (int i = 0; i < seconds * 10 && !done (); i++) {
			Engine.Frame ();
		}
		Assert.True (done ());
	}

	// ---- J02 coin income ----

	[Fact]
	public void CoinIncomeAddsTheRateAndTheTitanBonusEachSecond () {
		Launch ();
		PlayerPrefs.SetString ("gamePerSecondValue", "200");
		PlayerPrefs.SetString ("titanBonus", "10");
		// Coins start at 3000 (the 560-coin buy elsewhere leaves 2440), so one second gives 3000 +
		// 200 + 10% of 200 = 3220, shown as 3.22K, and the next second gives 3440.
		host.Wait (1);
		Assert.Equal ("3220", Pref ("gameCoins"));
		Assert.Equal ("3.22K", gm.gameCoinLabel.text);
		host.Wait (1);
		Assert.Equal ("3440", Pref ("gameCoins"));
		// A rate of 200 stays under 1000, the lowest rate that pops an achievement in the next
		// test, so no popup shows.
		Assert.False (gm.AchivementPopupOkay.activeSelf);
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void CoinRateAchievementsPopOnceEach () {
		Launch ();
		(string rate, string name, int n)[] steps = { ("1000", "Emoji Bank", 1), ("5000", "Super Saver", 2), ("1000000", "Emojinaire", 3) };
		foreach (var step in steps) {
			PlayerPrefs.SetString ("gamePerSecondValue", step.rate);
			host.Wait (1);
			Assert.True (gm.AchivementPopupOkay.activeSelf);
			Assert.Equal (step.name, gm.achivementLabel.text);
			Assert.Equal (1, PlayerPrefs.GetInt ("achivement" + step.n));
			if (step.n < 3) {
				// The next achievement is not granted early.
				Assert.Equal (0, PlayerPrefs.GetInt ("achivement" + (step.n + 1)));
			}
			gm.AchivementPopupOkay.SetActive (false);
		}
		// Two more seconds at 1000000 pop nothing, because all three flags are already 1.
		host.Wait (2);
		Assert.False (gm.AchivementPopupOkay.activeSelf);
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J03 emerald income ----

	[Fact]
	public void EmeraldsArriveOnceEverySixtyTicks () {
		Launch ();
		PlayerPrefs.SetString ("gameRubiesPerSecondValue", "50");
		// Rubies start at 2000 and the 50 arrives only on the 60th one-second tick: 59 seconds
		// leave 2000, one more gives 2050 (shown as 2.05K), and the next payment needs another
		// full 60 ticks.
		host.Wait (59);
		Assert.Equal ("2000", Pref ("gameRubies"));
		host.Wait (1);
		Assert.Equal ("2050", Pref ("gameRubies"));
		Assert.Equal ("2.05K", gm.gameRubiesLabel.text);
		host.Wait (59);
		Assert.Equal ("2050", Pref ("gameRubies"));
		host.Wait (1);
		Assert.Equal ("2100", Pref ("gameRubies"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J04 Patience ----

	[Fact]
	public void PatienceAfterThirtySecondsOnceAndOkGivesADiamondAfterTheAnimation () {
		Launch ();
		// The Patience popup is still closed at 29 seconds and opens at 30.
		host.Wait (29);
		Assert.False (gm.AchivementPopupOkay.activeSelf);
		host.Wait (1);
		Assert.True (gm.AchivementPopupOkay.activeSelf);
		Assert.Equal ("Patience", gm.achivementLabel.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("achivement15"));

		// OK hides the popup and starts the diamond animation. The diamond is credited only when
		// the animation ends at 1 second, so the count is still 0 at 0.8.
		host.Click ("AchivementPopupOkayClick");
		Assert.False (gm.AchivementPopupOkay.activeSelf);
		Assert.True (gm.diamondAnimation.activeSelf);
		host.Wait (0.8f);
		Assert.Equal ("0", Pref ("gameDaimond"));
		host.Wait (0.2f);
		Assert.False (gm.diamondAnimation.activeSelf);
		Assert.Equal ("1", Pref ("gameDaimond"));
		Assert.Equal ("1", gm.gameDiamondLabel.text);
		// The 1.05 scale right after the credit is a pulse that is back to 1 half a second later,
		// and exactly one sound, clip 6, has played.
		Assert.Equal (1.05f, gm.Diamond.transform.localScale.x);
		host.Wait (0.5f);
		Assert.Equal (1f, gm.Diamond.transform.localScale.x);
		Assert.Same (gm.IngameAudios [6], Assert.Single (gm.audio.played));

		// Ten more seconds bring no second Patience popup and no second diamond.
		host.Wait (10);
		Assert.False (gm.AchivementPopupOkay.activeSelf);
		Assert.Equal ("1", Pref ("gameDaimond"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J05 box delivery ----

	[Fact]
	public void BoxesAreDeliveredOnTheFirstScreenAndWanderUpToSixteen () {
		NewPlayer (() => {
			PlayerPrefs.SetInt ("NarwhalDeliveryFirstInstance", 1);
		});
		// The bar height grows 4.36 a second at the default speed (3 s gives 13.08, compared to 3
		// decimals). By 12 s one box is under bg1Screen, boxcount is 1 and the bar is back at 0.
		host.Wait (3);
		Assert.Equal (3 * 4.36f, gm.boxFill.transform.localScale.y, 3);
		Assert.Equal (0, Boxes (gm.bg1Screen));
		host.Wait (9);
		Transform box = gm.bg1Screen.transform.GetChild (0);
		Assert.NotNull (box.GetComponent<Box> ());
		Assert.Equal (1, Boxes (gm.bg1Screen));
		Assert.Equal (1, PlayerPrefs.GetInt ("boxcount"));
		Assert.Equal (0f, gm.boxFill.transform.localScale.y);
		Assert.InRange (box.localPosition.x, -325, 324);
		Assert.InRange (box.localPosition.y, -200, 274);
		// The box moves on its own within 3 seconds.
		Vector3 at = box.localPosition;
		host.Wait (3);
		Assert.NotEqual (at, box.localPosition);

		// The 16th thing in the area is the last box.
		PlayerPrefs.SetInt ("boxcount", 15);
		// With boxcount forced to 15, the next delivery, 12 s later, makes it 16 and adds a second
		// box. Over 15 more seconds neither number grows and the bar stays at 0.
		host.Wait (12);
		Assert.Equal (2, Boxes (gm.bg1Screen));
		Assert.Equal (16, PlayerPrefs.GetInt ("boxcount"));
		host.Wait (15);
		Assert.Equal (2, Boxes (gm.bg1Screen));
		Assert.Equal (16, PlayerPrefs.GetInt ("boxcount"));
		Assert.Equal (0f, gm.boxFill.transform.localScale.y);
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void AFasterDeliveryFillsItsBarInFewerTicks () {
		NewPlayer (() => {
			PlayerPrefs.SetInt ("NarwhalDeliveryFirstInstance", 1);
		});
		// A delivery level set after Launch still applies: the bar is at 48 after 3 s (16 a second
		// against 4.36 by default), and the box comes at 4 s.
		PlayerPrefs.SetInt ("NarwhalDelivery", 3);
		host.Wait (3);
		Assert.Equal (48f, gm.boxFill.transform.localScale.y);
		Assert.Equal (0, Boxes (gm.bg1Screen));
		host.Wait (1);
		Assert.Equal (1, Boxes (gm.bg1Screen));
		Assert.Equal (0f, gm.boxFill.transform.localScale.y);
	}

	// ---- J06 pill delivery ----

	[Fact]
	public void OnePillIsDeliveredAndNoSecondWhileItIsOut () {
		NewPlayer (() => {
			PlayerPrefs.SetInt ("PillDeliveryFirstInstance", 1);
		});
		// The pill bar grows 0.4 a second (1.2 at 3 s). The pill is absent at 120 s (3 + 117) and
		// present at 121.
		host.Wait (3);
		Assert.Equal (1.2f, gm.pillfill.transform.localScale.y, 3);
		host.Wait (117);
		Assert.Equal (0, Count (gm.bg1Screen, t => t.name == "pill"));
		host.Wait (1);
		Assert.Equal (1, Count (gm.bg1Screen, t => t.name == "pill"));
		Transform pill = Child (gm.bg1Screen.transform, "pill");
		Assert.InRange (pill.localPosition.x, -325, 324);
		// onlyonepill is 1 while the pill is out. For 130 more seconds no second pill comes and
		// the bar stays at 0.
		Assert.Equal (1, PlayerPrefs.GetInt ("onlyonepill"));
		Assert.Equal (0f, gm.pillfill.transform.localScale.y);
		host.Wait (130);
		Assert.Equal (1, Count (gm.bg1Screen, t => t.name == "pill"));
		Assert.Equal (0f, gm.pillfill.transform.localScale.y);
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J07 buy with coins ----

	[Fact]
	public void BuyingWithCoinsPaysRaisesThePriceAndPlacesTheCreature () {
		Launch ();
		int area = PlayerPrefs.GetInt ("boxcount");
		host.Click ("Shark1CoinsClick");
		// From 3000 coins at a price of 560, one buy leaves 2440, raises the price to 560 × 1.15 =
		// 644 and the rate to 0.5 a second.
		Assert.Equal ("2440", Pref ("gameCoins"));
		Assert.Equal ("2.44K", gm.gameCoinLabel.text);
		Assert.Equal ("644", Pref ("speciesCoinPrice0"));
		Assert.Equal ("644", gm.speciesCoinLabel [0].text);
		Assert.Equal ("0.5", Pref ("gamePerSecondValue"));
		Assert.Equal ("0.5 Coins/Sec", gm.gamePerSecondLabel.text);
		Assert.Equal ("- 1 purchased", gm.speciesPurchasedLabel [0].text);
		Assert.Equal (1, PlayerPrefs.GetInt ("speciesPurchased0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("totalpurchased"));
		Assert.Equal (1, PlayerPrefs.GetInt ("shark1"));
		// The creature counts toward boxcount, the counter for bg1Screen's area.
		Assert.Equal (area + 1, PlayerPrefs.GetInt ("boxcount"));
		// The creature is a child of bg1Screen named 1, and its first child, also named 1, is the
		// body whose position is checked.
		Transform body = Child (gm.bg1Screen.transform, "1").GetChild (0);
		Assert.Equal ("1", body.name);
		// Before the tutorial's drag step the creature stands in the middle.
		Assert.Equal (Vector3.zero, body.localPosition);

		host.Click ("Shark1CoinsClick");
		// The second buy pays 644, so 2440 - 644 = 1796; the price becomes 644 × 1.15 = 740.6 and
		// the rate 1.
		Assert.Equal ("1796", Pref ("gameCoins"));
		Assert.Equal ("740.6", Pref ("speciesCoinPrice0"));
		Assert.Equal ("1", Pref ("gamePerSecondValue"));
		Assert.Equal (2, PlayerPrefs.GetInt ("shark1"));
		Assert.Equal (2, Count (gm.bg1Screen, t => t.name == "1"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void EachKindGoesToItsOwnAreaAndCounter () {
		PlayerPrefs.SetInt ("tutorial", 1);
		LaunchSaved (() => {
			PlayerPrefs.SetInt ("tutorial4", 1);
			PlayerPrefs.SetInt ("Atuna1", 1);
			PlayerPrefs.SetString ("titanBonus", "10");
			PlayerPrefs.SetString ("gameCoins", "100000000000");
		});
		host.Click ("Shark1CoinsClick");
		host.Click ("Shark7CoinsClick");
		host.Click ("Shark13CoinsClick");
		(GameObject screen, string kind, string counter)[] areas = { (gm.bg1Screen, "1", "boxcount"), (gm.bg2Screen, "7", "boxcount1"), (gm.bg3Screen, "13", "boxcount2") };
		foreach (var a in areas) {
			Assert.Equal (1, Count (a.screen, t => t.name == a.kind));
			InArea (Child (a.screen.transform, a.kind).GetChild (0));
			Assert.Equal (1, PlayerPrefs.GetInt (a.counter));
			Assert.Equal (1, PlayerPrefs.GetInt ("shark" + a.kind));
		}
		// The three buys cost 560, 269864 and 130000000. The rates add up to 9.5, and the label
		// appends the titan bonus as " + 10 %".
		Assert.Equal (100000000000 - 560 - 269864 - 130000000, Num ("gameCoins"));
		Assert.Equal ("9.5", Pref ("gamePerSecondValue"));
		Assert.Equal ("9.5 Coins/Sec + 10 %", gm.gamePerSecondLabel.text);
	}

	// ---- J08 buy with diamonds ----

	[Fact]
	public void BuyingWithDiamondsSpendsThemAndEveryTenthBuyRaisesThePrice () {
		Launch ();
		PlayerPrefs.SetString ("gameDaimond", "20");
		int area = PlayerPrefs.GetInt ("boxcount");
		host.Click ("Shark1DaimondClick");
		// A diamond buy costs the current diamond price of 1, leaves the 3000 coins untouched and
		// also counts in diamondCountvalue0.
		Assert.Equal ("19", Pref ("gameDaimond"));
		Assert.Equal ("19", gm.gameDiamondLabel.text);
		Assert.Equal ("0.5", Pref ("gamePerSecondValue"));
		Assert.Equal ("0.5 Coins/Sec", gm.gamePerSecondLabel.text);
		Assert.Equal ("1", Pref ("speciesDaimondPrice0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("diamondCountvalue0"));
		Assert.Equal ("- 1 purchased", gm.speciesPurchasedLabel [0].text);
		Assert.Equal (1, PlayerPrefs.GetInt ("totalpurchased"));
		Assert.Equal (1, PlayerPrefs.GetInt ("shark1"));
		Assert.Equal (area + 1, PlayerPrefs.GetInt ("boxcount"));
		Assert.Equal ("3000", Pref ("gameCoins"));
		InArea (Child (gm.bg1Screen.transform, "1").GetChild (0));

		// Forcing the counter to 9 makes the next buy the tenth. That buy still costs 1 (19 to
		// 18), then the price rises to 2 and the counter wraps to 0.
		PlayerPrefs.SetInt ("diamondCountvalue0", 9);
		host.Click ("Shark1DaimondClick");
		Assert.Equal ("18", Pref ("gameDaimond"));
		Assert.Equal ("2", Pref ("speciesDaimondPrice0"));
		Assert.Equal ("2", gm.speciesDiamondLabel [0].text);
		Assert.Equal (0, PlayerPrefs.GetInt ("diamondCountvalue0"));
		Assert.Equal (2, Count (gm.bg1Screen, t => t.name == "1"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J07/J08 refusals ----

	[Fact]
	public void ShortOfCoinsOrDiamondsTheStoreOpensAndNothingChanges () {
		Launch ();
		// 559 coins is one short of the 560 price, and 0 diamonds pays for nothing. Each handler
		// is tried with the store closed and must open it.
		PlayerPrefs.SetString ("gameCoins", "559");
		foreach (string handler in new[] { "Shark1CoinsClick", "Shark13DaimondClick" }) {
			gm.storePopUp.SetActive (false);
			host.Click (handler);
			Assert.True (gm.storePopUp.activeSelf);
		}
		Assert.Equal ("559", Pref ("gameCoins"));
		Assert.Equal ("0", Pref ("gameDaimond"));
		Assert.Equal ("560", Pref ("speciesCoinPrice0"));
		Assert.Equal ("0", Pref ("gamePerSecondValue"));
		Assert.Equal (0, PlayerPrefs.GetInt ("totalpurchased"));
		// No creature appears under either screen, and the area-full popup stays closed.
		Assert.Equal (0, Count (gm.bg1Screen, t => t.name == "1") + Count (gm.bg3Screen, t => t.name == "13"));
		Assert.False (gm.NarwhalFullPopUp.activeSelf);
	}

	[Fact]
	public void AFullAreaShowsItsPopupInsteadOfBuying () {
		Launch ();
		PlayerPrefs.SetString ("gameCoins", "100000000");
		PlayerPrefs.SetString ("gameDaimond", "100");
		// boxcount1 = 16 fills bg2Screen's area. Both a coin buy of kind 7 and a diamond buy of
		// kind 8 then show the area-full popup with sprite 1, not sprite 0, even though coins and
		// diamonds are plentiful.
		PlayerPrefs.SetInt ("boxcount1", 16);
		foreach (string handler in new[] { "Shark7CoinsClick", "Shark8DaimondClick" }) {
			gm.NarwhalFullPopUp.SetActive (false);
			host.Click (handler);
			Assert.True (gm.NarwhalFullPopUp.activeSelf);
			Assert.True (gm.AreaFullpopupSprites [1].activeSelf);
			Assert.False (gm.AreaFullpopupSprites [0].activeSelf);
		}
		Assert.Equal ("100000000", Pref ("gameCoins"));
		Assert.Equal ("100", Pref ("gameDaimond"));
		Assert.Equal (0, gm.bg2Screen.transform.childCount);
		Assert.Equal (16, PlayerPrefs.GetInt ("boxcount1"));
		Assert.False (gm.storePopUp.activeSelf);
	}

	// ---- J09 species panel ----

	[Fact]
	public void SpeciesPanelShowsEighteenPricesAndCountsAndTheHintOnce () {
		Launch ();
		host.Click ("SpeciesClick");
		Assert.True (gm.speciesUpgradeOutfitShop.activeSelf);
		Assert.True (gm.scrollSpecies.activeSelf);
		Assert.False (gm.scrollShop.activeSelf);
		Assert.False (gm.tabsActiveDeactive [0].activeSelf);
		for (int a = 0; a < 18; a++) {
			// For all 18 kinds, the coin label is the stored price passed through Calculations
			// (kind 17 shows 22.40B) and the diamond label is the raw stored price.
			Assert.Equal (gm.Calculations (Pref ("speciesCoinPrice" + a)), gm.speciesCoinLabel [a].text);
			Assert.Equal (Pref ("speciesDaimondPrice" + a), gm.speciesDiamondLabel [a].text);
			Assert.Equal ("- 0 purchased", gm.speciesPurchasedLabel [a].text);
		}
		Assert.Equal ("22.40B", gm.speciesCoinLabel [17].text);
		Assert.Equal ("9", gm.speciesDiamondLabel [17].text);
		// The purchase hint is shown 0.2 s after the first opening. After a second opening it
		// stays hidden, and menuclickCount is 2, one per opening.
		host.Wait (0.2f);
		Assert.True (gm.gamehandtutorialtopurchaseshark.activeSelf);

		gm.gamehandtutorialtopurchaseshark.SetActive (false);
		host.Click ("SpeciesClick");
		host.Wait (1);
		Assert.False (gm.gamehandtutorialtopurchaseshark.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("menuclickCount"));

		gm.speciesPedia.SetActive (true);
		// Closing the pedia also closes the whole panel.
		host.Click ("speciesPediaClose");
		Assert.False (gm.speciesPedia.activeSelf);
		Assert.False (gm.speciesUpgradeOutfitShop.activeSelf);
	}

	[Fact]
	public void SpeciesPanelOpensThroughEitherGate () {
		Launch ();
		PlayerPrefs.SetInt ("lockTabs", 1);
		host.Click ("SpeciesClick");
		// With lockTabs at 1 and tutorial7 unset, the click opens nothing and menuclickCount stays
		// 0.
		Assert.False (gm.speciesUpgradeOutfitShop.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("menuclickCount"));

		// The menu's gate opens it without the hint.
		PlayerPrefs.SetInt ("tutorial7", 1);
		host.Click ("SpeciesClick");
		host.Wait (1);
		Assert.True (gm.speciesUpgradeOutfitShop.activeSelf);
		Assert.Equal ("560", gm.speciesCoinLabel [0].text);
		Assert.False (gm.gamehandtutorialtopurchaseshark.activeSelf);
		// This path leaves tutorial2 at 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("tutorial2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("menuclickCount"));

		// Both gates open: the setup runs twice.
		PlayerPrefs.SetInt ("lockTabs", 0);
		host.Click ("SpeciesClick");
		// With both gates open, menuclickCount goes from 1 to 3, one per run of the setup.
		Assert.Equal (3, PlayerPrefs.GetInt ("menuclickCount"));
	}

	// ---- J10 creature drops ----

	/// <summary>A new player's first creature "1", with the coin rate taken away so that only drops pay.</summary>
	Transform FirstCreature () {
		Launch ();
		host.Click ("Shark1CoinsClick");
		PlayerPrefs.SetString ("gamePerSecondValue", "0");
		return Child (gm.bg1Screen.transform, "1");
	}

	[Fact]
	public void ACreatureDropsTwoCoinsEveryFiveSecondsOnItsOwnScreenOnly () {
		Transform creature = FirstCreature ();
		GameObject label = Child (creature, "coins0").gameObject;
		double coins = Num ("gameCoins");
		// The first drop pays 1 coin at 2.0 s, not at 1.9. It shows poop0 and the coins0 label,
		// whose first child is active while the label rises. The label is hidden again by 3.5 s,
		// and the second drop comes at 4 s on the coins1 label.
		host.Wait (1.9f);
		Assert.Equal (coins, Num ("gameCoins"));
		Assert.False (label.activeSelf);
		host.Wait (0.1f);
		Assert.Equal (coins + 1, Num ("gameCoins"));
		Assert.True (Child (creature, "poop0").gameObject.activeSelf);
		Assert.True (label.activeSelf);
		float y = label.transform.localPosition.y;
		host.Wait (0.5f);
		Assert.True (label.transform.localPosition.y > y);
		Assert.True (label.transform.GetChild (0).gameObject.activeSelf);
		Assert.False (label.transform.GetChild (1).gameObject.activeSelf);
		host.Wait (1);
		Assert.False (label.activeSelf);
		host.Wait (1);
		Assert.Equal (coins + 2, Num ("gameCoins"));
		Assert.True (Child (creature, "coins1").gameObject.activeSelf);

		// On another screen the creature pays nothing for 10 s; the count is taken one second
		// after the switch.
		host.Click ("Bg2ScreenClick");
		host.Wait (1);
		coins = Num ("gameCoins");
		host.Wait (10);
		Assert.Equal (coins, Num ("gameCoins"));

		host.Click ("Bg1ScreenClick");
		// Back on bg1Screen, 4.5 s bring two more drops of one coin each. As these asserts trace
		// it, drops fall on the 2nd and 4th second of each 5-second cycle.
		host.Wait (4.5f);
		Assert.Equal (coins + 2, Num ("gameCoins"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void ACreatureOnTheScreenShownAtLaunchDropsOncePerTick () {
		LaunchSaved (() => PlayerPrefs.SetInt ("shark2", 1));
		PlayerPrefs.SetString ("gamePerSecondValue", "0");
		double coins = Num ("gameCoins");
		host.Wait (10);
		// Ten seconds give four drops of one coin, two per 5-second cycle.
		Assert.Equal (coins + 4, Num ("gameCoins"));
	}

	[Fact]
	public void DropsPayTwiceWithDoublepoopAndFourTimesWithSpecialfoodToo () {
		Transform creature = FirstCreature ();
		double coins = Num ("gameCoins");
		PlayerPrefs.SetInt ("specialfood", 1);
		// specialfood alone changes nothing: 4.5 s still pay the two drops at 1 coin each.
		host.Wait (4.5f);
		Assert.Equal (coins + 2, Num ("gameCoins"));

		PlayerPrefs.SetInt ("doublepoop", 1);
		// With doublepoop added, each drop pays 4: the drops at 7 and 9 s give 8, and the label
		// shows child 2.
		host.Wait (5);
		Assert.Equal (coins + 2 + 8, Num ("gameCoins"));
		Transform label = Child (creature, "coins1");
		Assert.True (label.GetChild (2).gameObject.activeSelf);
		Assert.False (label.GetChild (0).gameObject.activeSelf);

		PlayerPrefs.SetInt ("specialfood", 0);
		// doublepoop alone pays 2 a drop: the drops at 12 and 14 s give 4, and the label shows
		// child 1.
		host.Wait (5);
		Assert.Equal (coins + 2 + 8 + 4, Num ("gameCoins"));
		Assert.True (label.GetChild (1).gameObject.activeSelf);
		Assert.False (label.GetChild (2).gameObject.activeSelf);
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void ATapPaysOneCoinExceptBetweenTheTwoDrops () {
		Transform creature = FirstCreature ();
		PlayerPrefs.SetInt ("doublepoop", 1);
		double coins = Num ("gameCoins");
		host.Tap ("1", "sharkClick");
		// A tap pays 1 coin at once, shows poop0 and squashes the body's first child to 0.8 height
		// for 0.2 s.
		Assert.Equal (coins + 1, Num ("gameCoins"));
		Assert.True (Child (creature, "poop0").gameObject.activeSelf);
		Assert.Equal (0.8f, creature.GetChild (0).GetChild (0).localScale.y);
		host.Wait (0.2f);
		Assert.Equal (1f, creature.GetChild (0).GetChild (0).localScale.y);

		// Drop at the 2nd tick (2 coins), then a tap at the 3rd pays nothing.
		host.Wait (2.7f);
		// After the 2nd-tick drop the count is coins + 3: the tap's 1 plus the drop's 2.
		Assert.Equal (coins + 3, Num ("gameCoins"));
		host.Tap ("1", "sharkClick");
		Assert.Equal (coins + 3, Num ("gameCoins"));

		// Drop at the 4th tick (2 coins), then a tap pays 1 with poop1.
		host.Wait (0.9f);
		Assert.Equal (coins + 5, Num ("gameCoins"));
		// poop1 is hidden first, so the assert below sees the tap show it again.
		Child (creature, "poop1").gameObject.SetActive (false);
		host.Tap ("1", "sharkClick");
		Assert.Equal (coins + 6, Num ("gameCoins"));
		Assert.True (Child (creature, "poop1").gameObject.activeSelf);
		// FastFingers counts all three taps, including the one that paid nothing.
		Assert.Equal (3, PlayerPrefs.GetInt ("FastFingers"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	[Fact]
	public void TheStarCoinsLabelShowsTheStarsAmountWithItsBonusThenGoes () {
		Launch ();
		PlayerPrefs.SetInt ("stars", 3);
		host.Click ("Bg4ScreenClick");
		Transform star = Child (gm.bg4Screen.transform, "starCoins");
		// With stars at 3, the bg4Screen label reads +3M c at Level 3. doublepoop doubles it to
		// +6M on child 1 and specialfood doubles it again to +12M on child 2; each change shows
		// one frame later, while the object rises.
		Assert.Equal ("+3M c", star.GetChild (0).GetComponent<UILabel> ().text);
		Assert.True (star.GetChild (0).gameObject.activeSelf);
		Assert.Equal ("Level 3", gm.holynarLevellabel.text);
		float y = star.localPosition.y;

		PlayerPrefs.SetInt ("doublepoop", 1);
		Engine.Frame ();
		Assert.Equal ("+6M c", star.GetChild (1).GetComponent<UILabel> ().text);
		Assert.False (star.GetChild (0).gameObject.activeSelf);
		Assert.True (star.GetChild (1).gameObject.activeSelf);

		PlayerPrefs.SetInt ("specialfood", 1);
		Engine.Frame ();
		Assert.Equal ("+12M c", star.GetChild (2).GetComponent<UILabel> ().text);
		Assert.True (star.GetChild (2).gameObject.activeSelf);
		Assert.True (star.localPosition.y > y);

		host.Wait (1);
		// The starCoins object is gone within 1 s.
		Assert.Null (Child (gm.bg4Screen.transform, "starCoins"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J11 alien drops ----

	[Fact]
	public void AnAlienDropsOneRubyOnItsOwnScreenAndATapPaysOne () {
		Launch ();
		gm.commonAlienInstantiate (0);
		host.Click ("BgAlien1ScreenClick");
		Transform alien = Child (gm.bgAlien1Screen.transform, "1.1");
		double rubies = Num ("gameRubies");
		host.Tap ("1.1", "sharkAlienClick");
		// After commonAlienInstantiate(0), alien 1.1 is on bgAlien1Screen; a tap pays one ruby,
		// and no drop comes in the next 9 s.
		Assert.Equal (rubies + 1, Num ("gameRubies"));
		Assert.True (Child (alien, "poop0").gameObject.activeSelf);
		host.Wait (9);
		Assert.Equal (rubies + 1, Num ("gameRubies"));

		// The drops at the 10th and 20th tick, the second with the other label.
		GameObject label = Child (alien, "coins1").gameObject;
		// Within 25 s the coins1 label appears, after two drops that bring the total to 3 with the
		// tap; 2000 + 3 still shows as 2.00K because the digits are cut, not rounded.
		Until (() => label.activeSelf, 25);
		Assert.Equal (rubies + 3, Num ("gameRubies"));
		Assert.Equal ("2.00K", gm.gameRubiesLabel.text);
		float y = label.transform.localPosition.y;
		host.Wait (2.5f);
		// The label is still there 2.5 s later and higher up. It is destroyed within one more
		// second, and a destroyed object compares equal to null.
		Assert.True (label != null && label.transform.localPosition.y > y);
		host.Wait (1);
		Assert.True (label == null);

		host.Click ("Bg1ScreenClick");
		host.Wait (1);
		rubies = Num ("gameRubies");
		// While bg1Screen is shown, 25 s bring no rubies.
		host.Wait (25);
		Assert.Equal (rubies, Num ("gameRubies"));
		Assert.Equal (0, Engine.exceptionCount);
	}

	// ---- J28 number labels ----

	[Theory]
	[InlineData ("999", "999")]
	[InlineData ("3000", "3.00K")]
	[InlineData ("45678", "45.67K")]
	[InlineData ("123456.7", "123K")]
	[InlineData ("1234567.8", "1.23M")]
	[InlineData ("22400000000", "22.40B")]
	[InlineData ("1234567890123", "1.23KB")]
	[InlineData ("1234567890123456789012345678901234567890", "1234567890123456789012345678901234567890")]
	public void NumbersAreShortenedByTheirIntegerDigits (string value, string label) {
		Launch ();
		// Up to 3 integer digits come back as given. 4 and 5 digits give K with two decimals cut,
		// not rounded (45678 → 45.67K), and 6 digits give K with none (123K). 7 digits give M, 11
		// give B and 13 give KB, each with two decimals. 40 digits come back unchanged.
		Assert.Equal (label, gm.Calculations (value));
	}
}
