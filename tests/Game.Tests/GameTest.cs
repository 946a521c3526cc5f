using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean machine: no saved game and the SDK stand-ins as shipped
/// (unpaid, no ad ready). Launch starts the game through the example program's own Host.
/// </summary>
public abstract class GameTest {

	protected readonly Host host = new Host ();
	protected GameManager gm;

	protected GameTest () {
		PlayerPrefs.DeleteAll ();
		SdkStandIns.ResetAll ();
	}

	/// <summary>Starts (or starts again) the game with the PlayerPrefs as they are.</summary>
	protected void Launch () {
		host.Launch ();
		gm = host.gm;
	}

	protected static string Pref (string key) {
		return PlayerPrefs.GetString (key);
	}
}
