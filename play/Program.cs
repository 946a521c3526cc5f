using System;
using UnityEngine;

/// <summary>
/// The example program: loads the saved PlayerPrefs, starts the game and reads commands from
/// standard input, one a line, until quit or the end of input; then saves the prefs.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		string prefsPath = args.Length > 0 ? args [0] : "game.prefs";
		PlayerPrefs.Load (prefsPath);
		Host host = new Host ();
		host.Launch ();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Console.Write (host.Execute (line));
		}
		PlayerPrefs.Save (prefsPath);
	}
}
