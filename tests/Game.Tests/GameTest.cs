using System;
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

	/// <summary>A first launch seeds the tables; then the saved game's keys; then the launch under test.</summary>
	protected void LaunchSaved (Action save) {
		Launch ();
		save ();
		Launch ();
	}

	protected static string Pref (string key) {
		return PlayerPrefs.GetString (key);
	}

	protected static double Num (string key) {
		return double.Parse (Pref (key));
	}

	protected static int Count (GameObject screen, Func<Transform, bool> match) {
		int n = 0;
		for (int i = 0; i < screen.transform.childCount; i++) {
			if (match (screen.transform.GetChild (i))) {
				n++;
			}
		}
		return n;
	}

	protected static int Count (GameObject screen, string name) {
		return Count (screen, t => t.name == name);
	}

	protected static Transform Child (Transform parent, string name) {
		for (int i = 0; i < parent.childCount; i++) {
			if (parent.GetChild (i).name == name) {
				return parent.GetChild (i);
			}
		}
		return null;
	}

	/// <summary>Presses at one point, moves to another and releases there.</summary>
	protected void Drag (Vector3 from, Vector3 to) {
		host.Press (from.x, from.y);
		host.Move (to.x, to.y);
		host.Release ();
	}

	protected static int Boxes (GameObject screen) {
		return Count (screen, t => t.GetComponent<Box> () != null);
	}
}
