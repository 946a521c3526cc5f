using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Unity's part of a running game: launches the scene, passes on the player's clicks, taps and
/// mouse, and runs frames. The example program and the tests both drive the game through it.
/// </summary>
public class Host {

	public GameManager gm;

	/// <summary>Starts the game with the PlayerPrefs as they are, and runs its first frame.</summary>
	public void Launch () {
		Engine.Reset ();
		gm = Scene.Build ();
		Engine.Frame ();
	}

	/// <summary>A UI button: NGUI calls the GameManager handler by name.</summary>
	public void Click (string handler) {
		MethodInfo method = typeof(GameManager).GetMethod (handler, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
		if (method == null) {
			throw new ArgumentException ("GameManager has no handler " + handler);
		}
		method.Invoke (gm, null);
		Engine.Frame ();
	}

	/// <summary>A public handler of a script on the active object with that name.</summary>
	public void Tap (string objectName, string handler) {
		Component target = Find (Scene.root.transform, objectName, handler);
		if (target == null) {
			foreach (GameObject screen in new[] { gm.bg1Screen, gm.bg2Screen, gm.bg3Screen, gm.bg4Screen, gm.bgAlien1Screen, gm.bgAlien2Screen }) {
				target = target ?? Find (screen.transform, objectName, handler);
			}
		}
		if (target == null) {
			throw new ArgumentException ("no active " + objectName + " with a handler " + handler);
		}
		target.GetType ().GetMethod (handler, Type.EmptyTypes).Invoke (target, null);
		Engine.Frame ();
	}

	static Component Find (Transform parent, string objectName, string handler) {
		for (int i = 0; i < parent.childCount; i++) {
			Transform child = parent.GetChild (i);
			if (!child.gameObject.activeInHierarchy) {
				continue;
			}
			if (child.name == objectName) {
				foreach (MonoBehaviour script in child.gameObject.GetComponents<MonoBehaviour> ()) {
					if (script.GetType ().GetMethod (handler, Type.EmptyTypes) != null) {
						return script;
					}
				}
			}
			Component found = Find (child, objectName, handler);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	public void Press (float x, float y) {
		Input.SetMousePosition (new Vector3 (x, y, 0));
		Input.PressMouse ();
		Engine.Frame ();
	}

	public void Move (float x, float y) {
		Input.SetMousePosition (new Vector3 (x, y, 0));
		Engine.Frame ();
	}

	public void Release () {
		Input.ReleaseMouse ();
		Engine.Frame ();
	}

	public void Wait (float seconds) {
		Engine.Run (seconds);
	}

	/// <summary>The balances and rates as the labels read them, what is open, and every creature, box and pill.</summary>
	public string Show () {
		StringBuilder text = new StringBuilder ();
		text.AppendLine ("coins " + gm.gameCoinLabel.text + " (" + gm.gamePerSecondLabel.text + ")");
		text.AppendLine ("diamonds " + gm.gameDiamondLabel.text);
		text.AppendLine ("emeralds " + gm.gameRubiesLabel.text + " (" + gm.gameRubiesPerSecondLabel.text + ")");
		StringBuilder open = new StringBuilder ();
		for (int i = 0; i < Scene.root.transform.childCount; i++) {
			GameObject child = Scene.root.transform.GetChild (i).gameObject;
			if (child.activeSelf && child.GetComponent<UILabel> () == null) {
				open.Append (" " + child.name);
			}
		}
		text.AppendLine ("shown:" + open);
		foreach (GameObject screen in new[] { gm.bg1Screen, gm.bg2Screen, gm.bg3Screen, gm.bg4Screen, gm.bgAlien1Screen, gm.bgAlien2Screen }) {
			for (int i = 0; i < screen.transform.childCount; i++) {
				Transform thing = screen.transform.GetChild (i);
				// A creature stands where its body is; a box or a pill where its root is.
				bool creature = thing.childCount > 0 && thing.GetChild (0).GetComponent<Collider> () != null;
				if (creature || thing.name == "box" || thing.name == "pill") {
					Vector3 position = creature ? thing.GetChild (0).localPosition : thing.localPosition;
					text.AppendLine (thing.name + " on " + screen.name + " at " + position);
				}
			}
		}
		return text.ToString ();
	}

	/// <summary>Runs one typed command and returns what to print.</summary>
	public string Execute (string line) {
		string[] words = line.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return "";
		}
		try {
			switch (words [0] + "/" + words.Length) {
			case "click/2":
				Click (words [1]);
				return "";
			case "tap/3":
				Tap (words [1], words [2]);
				return "";
			case "press/3":
				Press (Number (words [1]), Number (words [2]));
				return "";
			case "move/3":
				Move (Number (words [1]), Number (words [2]));
				return "";
			case "release/1":
				Release ();
				return "";
			case "wait/2":
				Wait (Number (words [1]));
				return "";
			case "show/1":
				return Show ();
			}
		} catch (TargetInvocationException e) {
			return "error: " + e.InnerException.Message + "\n";
		} catch (Exception e) when (e is ArgumentException || e is FormatException) {
			return "error: " + e.Message + "\n";
		}
		return "error: unknown command " + line.Trim () + "\n";
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}
}
