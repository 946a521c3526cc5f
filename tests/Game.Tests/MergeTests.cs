/*
 * Drives merges through the Host's click, drag and wait calls and reads each outcome from tagged
 * objects, PlayerPrefs counters and popup flags. Each test buys or hatches a pair tagged with a
 * kind number and calls MergePair, which sets them at fixed local points and drags one onto the
 * other. The expected result is the next kind standing at the partner's place, with raised rates,
 * updated counters and first-time popups. The two alien 12 tests share DropAlien12OnTheShip, which
 * leaves the yes/no popup open for a Yes or No tap.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Merging two creatures of a kind by dragging one onto the other (issue 3 for the earth
/// creatures, issue 4 for the aliens), and the gift of alien 12 to the ship.
/// </summary>
public class MergeTests : GameTest {

	/// <summary>
	/// Fixed local spots keep the pair apart before the drag, and let the merged creature's
	/// position be checked against partner exactly.
	/// </summary>
	static readonly Vector3 from = new Vector3 (-150, 100, 0), partner = new Vector3 (120, -60, 0);

	/// <summary>
	/// The tests expect each click on a Shark&lt;kind&gt;CoinsClick button to add one creature of
	/// that kind, so coins are topped up first.
	/// </summary>
	void Buy (int kind, int count) {
		for (int i = 0; i < count; i++) {
			host.Click ("Shark" + kind + "CoinsClick");
		}
	}

	/// <summary>Sets the two creatures with this tag apart, then drags the first onto the second.</summary>
	void MergePair (string tag) {
		// Exactly two objects must carry the tag, or the drag would not be testing the pair.
		GameObject[] pair = GameObject.FindGameObjectsWithTag (tag);
		Assert.Equal (2, pair.Length);
		pair [0].transform.localPosition = from;
		pair [1].transform.localPosition = partner;
		// World positions are read only after the local ones are set, so the press lands on the
		// first creature and the release on the second.
		Drag (pair [0].transform.position, pair [1].transform.position);
	}

	/// <summary>
	/// Planar length of a local position, ignoring z; used to tell whether alien 12 sits at its
	/// parent's origin or has wandered off.
	/// </summary>
	static double Distance (Vector3 v) {
		return System.Math.Sqrt (v.x * v.x + v.y * v.y);
	}

	[Fact]
	public void TwoBoughtCreaturesMergeIntoTwoLoveWhereThePartnerStood () {
		Launch ();
		// The balance is written after launch into the key the buy handlers read, so both
		// purchases go through.
		PlayerPrefs.SetString ("gameCoins", "100000");
		Buy (1, 2);
		// Rate and box count are read after buying and before merging, so the asserts isolate the
		// merge: the rate should rise by speciesBenifit1 and boxcount fall by one.
		double rate = Num ("gamePerSecondValue");
		int boxes = PlayerPrefs.GetInt ("boxcount");

		MergePair ("1");

		Assert.Empty (GameObject.FindGameObjectsWithTag ("1"));
		GameObject two = Assert.Single (GameObject.FindGameObjectsWithTag ("2"));
		Assert.Equal ("2", two.name);
		// The merged creature's grandparent must be the first area's screen, the area where the
		// pair stood.
		Assert.Same (gm.bg1Screen.transform, two.transform.parent.parent);
		Assert.Equal (partner, two.transform.localPosition);
		// Compared to six decimals because the rate is stored as a string and parsed back to a
		// double.
		Assert.Equal (rate + Num ("speciesBenifit1"), Num ("gamePerSecondValue"), 6);
		Assert.Equal (0, PlayerPrefs.GetInt ("shark1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("shark2"));
		// The start's tutorial box is counted too: two bought plus the box, then 2 out and 1 in.
		Assert.Equal (boxes - 1, PlayerPrefs.GetInt ("boxcount"));
		Assert.Equal (1, PlayerPrefs.GetInt ("totalmerge"));
		Assert.Equal (1, PlayerPrefs.GetInt ("sharkmerge"));
		Assert.True (gm.mergePopup.activeSelf);
		Assert.True (gm.NewNarwhalPopup.activeSelf);
		Assert.Equal ("Two Love", gm.newNarwhalnameLabel.text);
		Assert.True (gm.newPopupNaewhal [1].activeSelf);
		Assert.False (gm.newPopupNaewhal [0].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("shark2Popup"));
	}

	[Fact]
	public void TwoDifferentKindsReleasedTogetherDoNotMerge () {
		Launch ();
		PlayerPrefs.SetString ("gameCoins", "100000");
		// Two of kind 1, so a release counts twice, as it does for a real pair.
		Buy (1, 2);
		// One kind 2 is the drop target, a different kind from the creature being dragged.
		Buy (2, 1);
		GameObject[] ones = GameObject.FindGameObjectsWithTag ("1");
		GameObject two = Assert.Single (GameObject.FindGameObjectsWithTag ("2"));
		ones [0].transform.localPosition = from;
		// The second kind 1 is set far from the partner, so only the dragged one and the kind 2
		// overlap at release.
		ones [1].transform.localPosition = new Vector3 (-150, -200, 0);
		two.transform.localPosition = partner;

		Drag (ones [0].transform.position, two.transform.position);
		// The wait gives any delayed merge time to happen, so the asserts show that none did.
		host.Wait (1);

		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("1").Length);
		Assert.Single (GameObject.FindGameObjectsWithTag ("2"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("3"));
		Assert.Equal (2, PlayerPrefs.GetInt ("shark1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("shark2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("sharkmerge"));
		Assert.False (gm.NewNarwhalPopup.activeSelf);
	}

	[Fact]
	public void SixAndSixMoveToTheSecondAreaWithMrsPukeyPie () {
		Launch ();
		// A much larger balance than in the kind 1 tests, so both kind 6 purchases succeed.
		PlayerPrefs.SetString ("gameCoins", "1000000000");
		Buy (6, 2);
		int boxes = PlayerPrefs.GetInt ("boxcount");

		MergePair ("6");
		// The 1.5 s wait lets the switch to the second area finish before the screens are checked.
		host.Wait (1.5f);

		Assert.True (gm.bg2Screen.activeSelf);
		Assert.False (gm.bg1Screen.activeSelf);
		Assert.True (gm.NewNarwhalPopup.activeSelf);
		Assert.Equal ("Mrs Pukey Pie", gm.newNarwhalnameLabel.text);
		Assert.True (gm.newPopupNaewhal [6].activeSelf);
		GameObject seven = Assert.Single (GameObject.FindGameObjectsWithTag ("7"));
		Assert.Same (gm.bg2Screen.transform, seven.transform.parent.parent);
		Assert.Equal (0, PlayerPrefs.GetInt ("shark6"));
		Assert.Equal (1, PlayerPrefs.GetInt ("shark7"));
		// boxcount falls by two because both sixes leave the first area, while the new seven is
		// counted under boxcount1 in the second area.
		Assert.Equal (boxes - 2, PlayerPrefs.GetInt ("boxcount"));
		Assert.Equal (1, PlayerPrefs.GetInt ("boxcount1"));
	}

	[Fact]
	public void TheNewCreaturePopupShowsOnlyTheFirstTime () {
		Launch ();
		PlayerPrefs.SetString ("gameCoins", "100000");
		Buy (1, 2);
		MergePair ("1");
		// Both popups from the first merge are closed so the second merge's popup state is read
		// fresh.
		host.Click ("NewNarwhalPopupClose");
		host.Click ("mergePopupClose");

		Buy (1, 2);
		MergePair ("1");

		// The second merge gives a second kind 2 and sharkmerge 2, but the shark2Popup flag set
		// the first time keeps both popups shut.
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("2").Length);
		Assert.Equal (2, PlayerPrefs.GetInt ("shark2"));
		Assert.Equal (2, PlayerPrefs.GetInt ("sharkmerge"));
		Assert.False (gm.NewNarwhalPopup.activeSelf);
		Assert.False (gm.mergePopup.activeSelf);
	}

	[Fact]
	public void TwoOfTheLastKindRaiseTheLevel () {
		Launch ();
		PlayerPrefs.SetString ("gameCoins", "1000000000000");
		Buy (18, 2);
		// The third area is shown before merging; after the 1.5 s wait below the fourth area must
		// have taken its place.
		host.Click ("Bg3ScreenClick");

		MergePair ("18");

		Assert.Empty (GameObject.FindGameObjectsWithTag ("18"));
		// No kind 19 creature appears: the merge instead raises stars to 1, marks shark19Popup and
		// opens the holy popup, and the fourth area then reads Level 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("stars"));
		Assert.Equal (1, PlayerPrefs.GetInt ("shark19Popup"));
		Assert.Equal (0, PlayerPrefs.GetInt ("shark18"));
		Assert.True (gm.holynarwhalPopup.activeSelf);
		host.Wait (1.5f);
		Assert.True (gm.bg4Screen.activeSelf);
		Assert.Equal ("Level 1", gm.holynarLevellabel.text);
	}

	[Fact]
	public void TwoHatchedAliensMergeIntoAlieove () {
		Launch ();
		// Enough rubies for two eggs; each hatch gets a second to finish, and the first hatch's
		// popup is closed before the second egg is bought.
		PlayerPrefs.SetString ("gameRubies", "100000");
		host.Click ("BgAlien1ScreenClick");
		host.Click ("eggBtnClick");
		host.Wait (1);
		host.Click ("NewNarwhalPopupClose");
		host.Click ("eggBtnClick");
		host.Wait (1);
		// Hatched first-kind aliens carry tag 19, so MergePair works on them as it does on earth
		// creatures.
		double rate = Num ("gameRubiesPerSecondValue");

		MergePair ("19");

		Assert.Empty (GameObject.FindGameObjectsWithTag ("19"));
		GameObject two = Assert.Single (GameObject.FindGameObjectsWithTag ("20"));
		// The merged alien is named 1.2 while tagged 20, unlike earth creatures whose name matches
		// their tag.
		Assert.Equal ("1.2", two.name);
		Assert.Same (gm.bgAlien1Screen.transform, two.transform.parent.parent);
		Assert.Equal (partner, two.transform.localPosition);
		Assert.Equal (rate + Num ("alienBenifit1"), Num ("gameRubiesPerSecondValue"), 6);
		// The alien rate label is per minute, unlike the per-second coin label.
		Assert.EndsWith (" Emeralds/Min", gm.gameRubiesPerSecondLabel.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("alien1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("alien2"));
		Assert.True (gm.NewNarwhalPopup.activeSelf);
		Assert.Equal ("Alieove", gm.newNarwhalnameLabel.text);
		// Popup sprite 19 belongs to the second alien kind, following sprite 18 for the first.
		Assert.True (gm.newPopupNaewhal [19].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("alien2Popup"));
	}

	/// <summary>Starts with one alien 12 and the rate it brings, and drops it on the ship's zone.</summary>
	GameObject DropAlien12OnTheShip () {
		// The first launch seeds the tables; alien12 and a ruby rate of 5000 are then written and
		// the second launch loads them, so the rate has a known start.
		Launch ();
		PlayerPrefs.SetInt ("alien12", 1);
		PlayerPrefs.SetString ("gameRubiesPerSecondValue", "5000");
		Launch ();
		host.Click ("BgAlien2ScreenClick");
		// Alien 12 is tagged alineFinal rather than with a kind number, and must be the only one.
		GameObject alien = Assert.Single (GameObject.FindGameObjectsWithTag ("alineFinal"));
		// Dropping it on the ship child's world position should open the yes/no popup instead of
		// merging.
		Drag (alien.transform.position, Child (gm.bgAlien2Screen.transform, "AlienshipshipAC").position);
		Assert.True (gm.alienPopupyesNo.activeSelf);
		return alien;
	}

	[Fact]
	public void GivingAlien12ToTheShipPaysAndSendsTheShipOff () {
		GameObject alien = DropAlien12OnTheShip ();

		// Tap names the object and the handler to call on it, here the popup's Yes.
		host.Tap ("AlienshipshipAC", "yesClick");

		Assert.False (gm.alienPopupyesNo.activeSelf);
		// Giving alien 12 away pays 30 diamonds, clears alien12 and takes alienBenifit11 off the
		// 5000 rate; the benefit key is one below the kind, as alienBenifit1 goes with kind 2
		// above.
		Assert.Equal ("30", Pref ("gameDaimond"));
		Assert.Equal (0, PlayerPrefs.GetInt ("alien12"));
		Assert.Equal (5000 - Num ("alienBenifit11"), Num ("gameRubiesPerSecondValue"), 6);
		// The movement component is gone at once so the alien stops wandering; 2.5 s later the
		// alien is removed and the ship carries a departure component.
		Assert.Null (alien.GetComponent<Alien12Movement> ());
		Assert.False (gm.alienshipEffectAlien);
		host.Wait (2.5f);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("alineFinal"));
		Assert.NotNull (gm.alienShipAlien.GetComponent<AlienshipDepature> ());
	}

	[Fact]
	public void RefusingTheGiftPutsAlien12BackAndItWandersAgain () {
		GameObject alien = DropAlien12OnTheShip ();

		// No keeps the alien: it goes back to within one unit of its parent's origin, and a second
		// later it has moved off again.
		host.Tap ("AlienshipshipAC", "noClick");

		Assert.False (gm.alienPopupyesNo.activeSelf);
		Assert.True (Distance (alien.transform.localPosition) < 1);
		host.Wait (1);
		Assert.True (Distance (alien.transform.localPosition) > 0.1);
		Assert.Equal (1, PlayerPrefs.GetInt ("alien12"));
		Assert.Equal ("0", Pref ("gameDaimond"));
		// After the same 2.5 s wait as the Yes test, the alien is still there and the ship has not
		// left.
		host.Wait (2.5f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("alineFinal"));
		Assert.Null (gm.alienShipAlien.GetComponent<AlienshipDepature> ());
	}
}
