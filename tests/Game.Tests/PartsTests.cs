/*
 * Each test sets PlayerPrefs, starts the game with Launch or LaunchSaved, fires named handlers
 * through host.Click or host.Tap, moves the clock with host.Wait, and then checks what the
 * GameManager gm exposes. Prefs written before a launch are what that launch reads. Counting,
 * dragging and pref lookups come from helpers inherited from GameTest.
 */
using System;
using System.Reflection;
using AudienceNetwork;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// The rebuild at launch, the ship and cache timers, CommonSlider/OutfitItemCheckList/ShopClick,
/// the three slips, and the submarine countdown and the no-ads banner.
/// </summary>
public class PartsTests : GameTest {

	// The body of the first creature of that name on the screen.
	static Transform Body (GameObject screen, string name) {
		// Child finds the named creature under the screen. Its first child is the body that Drag
		// aims at.
		return Child (screen.transform, name).GetChild (0);
	}

	[Fact]
	public void SavedCreaturesAndBoxesComeBackOnceAtEachLaunch () {
		// Both prefs are saved before Launch so the launch reads them.
		PlayerPrefs.SetInt ("tutorial", 1);
		PlayerPrefs.SetInt ("NarwhalDeliveryFirstInstance", 1);
		Launch ();
		// The balance is set after Launch, while the game is already running.
		PlayerPrefs.SetString ("gameCoins", "100000000");
		// Two kind 1 creatures are bought, then one kind 7, while one egg is hatched on the first
		// alien screen.
		host.Click ("Shark1CoinsClick");
		host.Click ("Shark1CoinsClick");
		host.Click ("Shark7CoinsClick");
		host.Click ("BgAlien1ScreenClick");
		host.Click ("eggBtnClick");
		// After 13 seconds exactly one box has appeared on bg1Screen.
		host.Wait (13);
		Assert.Equal (1, Boxes (gm.bg1Screen));
		Assert.Equal (1, Count (gm.bgAlien1Screen, "1.1"));
		// Two relaunches must each restore the same counts: 3 children on bg1Screen, meaning the
		// two kind 1 creatures plus one box. Equal counts on launch 3 show the restore does not
		// stack copies.
		for (int launch = 2; launch <= 3; launch++) {
			Launch ();
			Assert.Equal (2, Count (gm.bg1Screen, "1"));
			Assert.Equal (1, Boxes (gm.bg1Screen));
			Assert.Equal (3, gm.bg1Screen.transform.childCount);
			Assert.Equal (1, Count (gm.bg2Screen, "7"));
			Assert.Equal (1, Count (gm.bgAlien1Screen, "1.1"));
		}
	}

	[Fact]
	public void EarthAlienShipVisitsOnceKind13IsFound () {
		PlayerPrefs.SetInt ("sharkstats12", 1);
		Launch ();
		host.Click ("NewNarwhalPopupClose");
		// The ship is shown straight away, but it has no alienshipArrival and has played no
		// IngameAudios[2] sound until two seconds pass.
		Assert.True (gm.alienShip.activeSelf);
		Assert.Null (gm.alienShip.GetComponent<alienshipArrival> ());
		Assert.DoesNotContain (gm.IngameAudios [2], gm.audio.played);
		host.Wait (2);
		Assert.NotNull (gm.alienShip.GetComponent<alienshipArrival> ());
		Assert.Contains (gm.IngameAudios [2], gm.audio.played);
		Assert.False (gm.alienShipBubble.activeSelf);
		host.Wait (1);
		Assert.True (gm.alienArrivePopup.activeSelf);
		// After 260 more seconds the arrival component is gone and the bubble shows instead.
		host.Wait (260);
		Assert.Null (gm.alienShip.GetComponent<alienshipArrival> ());
		Assert.True (gm.alienShipBubble.activeSelf);
	}

	[Fact]
	public void CreatureCachesCatchUpWithAMergeWithin5Seconds () {
		PlayerPrefs.SetInt ("tutorial", 1);
		PlayerPrefs.SetInt ("tutorial4", 1);
		Launch ();
		host.Click ("Shark1CoinsClick");
		host.Click ("Shark1CoinsClick");
		// One kind 1 body is dragged onto the second child's body, merging the two kind 1
		// creatures into one kind 2.
		Drag (Body (gm.bg1Screen, "1").position, gm.bg1Screen.transform.GetChild (1).GetChild (0).position);
		Assert.Equal (1, Count (gm.bg1Screen, "2"));
		Assert.Equal (0, Count (gm.bg1Screen, "1"));
		// The kind 1 array still lists both merged creatures. Within 5 seconds it empties and the
		// kind 2 array holds one.
		Assert.Equal (2, gm.myScriptObjectsShark1.Length);
		host.Wait (5);
		Assert.Empty (gm.myScriptObjectsShark1);
		Assert.Single (gm.myScriptObjectsShark2);
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (0, false)]
	public void SpeciesButtonFollowsShark1PopupAtLaunch (int shark1Popup, bool shown) {
		PlayerPrefs.SetInt ("shark1Popup", shark1Popup);
		Launch ();
		Assert.Equal (shown, gm.SpeciesObject.activeSelf);
	}

	[Fact]
	public void HundredDiamondsOpenThePreciousAchievementAtLaunch () {
		LaunchSaved (() => PlayerPrefs.SetString ("gameDaimond", "100"));
		Assert.True (gm.AchivementPopupOkay.activeSelf);
		Assert.Equal ("Precious", gm.achivementLabel.text);
	}

	[Fact]
	public void FirstUpgradeStageListsItem1AtTheTop () {
		PlayerPrefs.SetInt ("tutorial7", 1);
		Launch ();
		// On the first upgrade stage, item 1 sits at the local origin and item 0 is hidden.
		Assert.True (gm.upgradeTabitems [1].activeSelf);
		Assert.Equal (Vector3.zero, gm.upgradeTabitems [1].transform.localPosition);
		Assert.False (gm.upgradeTabitems [0].activeSelf);
	}

	[Fact]
	public void TooFewCoinsLeadToTheShopTab () {
		Launch ();
		host.Click ("SpeciesClick");
		host.Click ("Shark18CoinsClick");
		Assert.True (gm.storePopUp.activeSelf);
		host.Click ("storePopupYesClick");
		Assert.False (gm.storePopUp.activeSelf);
		Assert.True (gm.speciesUpgradeOutfitShop.activeSelf);
		Assert.True (gm.scrollShop.activeSelf);
		foreach (GameObject hidden in new[] { gm.scrollSpecies, gm.scrollUpgrade, gm.scrollOutfit, gm.scrollOutfitPreview, gm.speciesUpgradeOutfitShopTitans, gm.speciesUpgradeOutfitShopAlien }) {
			Assert.False (hidden.activeSelf);
		}
		// Only tab 2 is inactive; tabs 0, 1 and 3 stay active.
		for (int tab = 0; tab < 4; tab++) {
			Assert.Equal (tab != 2, gm.tabsActiveDeactive [tab].activeSelf);
		}
	}

	[Theory]
	[InlineData ("Shark1DaimondClick", "1", "1", "bg1Screen")]
	[InlineData ("Shark9DaimondClick", "5", "9", "bg2Screen")]
	[InlineData ("Shark13DaimondClick", "7", "13", "bg3Screen")]
	public void ExactDiamondBalanceBuys (string handler, string price, string kind, string screen) {
		// The balance equals the price exactly, for example 5 for kind 9, so the purchase must
		// leave "0".
		LaunchSaved (() => PlayerPrefs.SetString ("gameDaimond", price));
		host.Click (handler);
		Assert.Equal ("0", Pref ("gameDaimond"));
		Assert.False (gm.storePopUp.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("shark" + kind));
		// The screen field is looked up on GameManager by name through reflection.
		Assert.Equal (1, Count ((GameObject)typeof(GameManager).GetField (screen).GetValue (gm), kind));
	}

	[Fact]
	public void PaidMillionRubiesPackAddsOneMillion () {
		Launch ();
		double before = double.Parse (Pref ("gameRubies"));
		// testPaid makes the purchase succeed; before is read first so the check is relative.
		IAP.testPaid = true;
		host.Click ("Rubies1MClick");
		Assert.Equal (before + 1000000, double.Parse (Pref ("gameRubies")));
	}

	[Fact]
	public void DiamondLabelAfterTheAlien12GiftIsAbbreviated () {
		LaunchSaved (() => {
			PlayerPrefs.SetInt ("alien12", 1);
			PlayerPrefs.SetString ("gameDaimond", "1234");
			PlayerPrefs.SetInt ("achive16", 1);
		});
		host.Click ("BgAlien2ScreenClick");
		Drag (Body (gm.bgAlien2Screen, "1.12").position, Child (gm.bgAlien2Screen.transform, "AlienshipshipAC").position);
		Assert.True (gm.alienPopupyesNo.activeSelf);
		host.Tap ("AlienshipshipAC", "yesClick");
		// The gift adds 30 to the balance: 1234 becomes 1264, and the label shows it as 1.26K.
		Assert.Equal ("1264", Pref ("gameDaimond"));
		Assert.Equal ("1.26K", gm.gameDiamondLabel.text);
	}

	[Fact]
	public void SubmarineComesBackAfterItsDuration () {
		PlayerPrefs.SetInt ("Submarine", 1);
		Launch ();
		gm.submarinePopUp.SetActive (true);
		host.Click ("submarineCoolClick");
		Assert.False (gm.submarinePopUp.activeSelf);
		// At 7100 seconds the popup is still hidden; by 7200 it is back.
		host.Wait (7100);
		Assert.False (gm.submarinePopUp.activeSelf);
		host.Wait (100);
		Assert.True (gm.submarinePopUp.activeSelf);
	}

	static AdView Banner () {
		// Reads the private adView field of the AdViewTest instance through reflection.
		return (AdView)typeof(AdViewTest).GetField ("adView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (AdViewTest.instance);
	}

	[Fact]
	public void NoAdsPurchaseRemovesBothBannersOnlyWhenPaid () {
		Launch ();
		AdView banner = Banner ();
		Assert.NotNull (banner);
		// Without testPaid the purchase fails, so the pref, both banners and the loading popup
		// stay unchanged.
		host.Click ("sharknoadsClick");
		Assert.Equal (0, PlayerPrefs.GetInt ("purchasednoadsSE"));
		Assert.False (AdMob.bannerDestroyed);
		Assert.False (banner.disposed);
		Assert.False (gm.loadingPopUp.activeSelf);

		IAP.testPaid = true;
		host.Click ("sharknoadsClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("purchasednoadsSE"));
		Assert.True (AdMob.bannerDestroyed);
		Assert.True (banner.disposed);
		Assert.False (gm.loadingPopUp.activeSelf);

		// After a paid no-ads purchase, a fresh launch creates no banner.
		Launch ();
		Assert.Null (Banner ());
	}
}
