using System;
using UnityEngine;

/// <summary>
/// Starts the menu or the level scene, then runs the commands typed on standard input, one a line.
/// </summary>
public static class Program {
	public static int Main (string[] args) {
		string scene = args.Length > 0 ? args [0] : "menu";
		if (scene == "menu") {
			Scenes.Menu ();
		} else if (scene == "level") {
			Scenes.Level ();
		} else {
			Console.WriteLine ("usage: menu | level");
			return 1;
		}
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Commands.Execute (line);
		}
		PlayerPrefs.Save ();
		return 0;
	}
}
