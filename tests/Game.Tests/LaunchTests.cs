/*
 * Launches a clean game and checks the first run's seeded prefs, HUD labels, tutorial box and
 * hand, scheduled notifications and analytics session. It then relaunches with a changed coin key
 * to show that seeding happens once and a saved value is kept.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest {

	[Fact]
	public void FirstLaunchSeedsOnceAndSetsUpTheTutorial () {
		Launch ();
		Assert.Equal ("3000", Pref ("gameCoins"));
		Assert.Equal ("560", Pref ("speciesCoinPrice0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("runonlyonce"));
		Assert.Equal ("3.00K", gm.gameCoinLabel.text);
		Assert.Equal ("2.00K", gm.gameRubiesLabel.text);
		Transform box = gm.bg1Screen.transform.GetChild (0);
		Assert.Equal ("box", box.name);
		Assert.Equal (new Vector3 (0, 200, 0), box.localPosition);
		Assert.True (gm.gamehandboxClick.activeSelf);
		Assert.Equal (new Vector3 (0, 150, 0), gm.gamehandboxClick.transform.localPosition);
		Assert.Equal (4, EtceteraAndroid.scheduled.Count);
		Assert.True (FlurryAnalytics.sessionStarted);
		Assert.Equal (0, Engine.exceptionCount);

		// The runonlyonce flag set by the first launch should stop a second seeding, so the
		// relaunch must keep 1234 and show it as 1.23K.
		PlayerPrefs.SetString ("gameCoins", "1234");
		Launch ();
		Assert.Equal ("1234", Pref ("gameCoins"));
		Assert.Equal ("1.23K", gm.gameCoinLabel.text);
	}
}
