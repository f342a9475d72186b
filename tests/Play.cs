using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes with fresh saved data and shared state, and drives them with the
/// example's commands, reading what they print.
/// </summary>
public static class Play {
	static StringWriter output;

	public static void Fresh () {
		PlayerPrefs.path = Path.GetTempFileName ();
		GameConstants.isGameOver = GameConstants.isGamePaused = GameConstants.isFireEnabled = false;
		GameConstants.isSlowMotionBullet = GameConstants.wasHeadShot = GameConstants.isShowingObjective = false;
		GameConstants.totalKills = GameConstants.Action = 0;
		UnityEngine.Random.seed = 7;
		output = new StringWriter ();
		Console.SetOut (output);
	}

	public static void Menu () {
		Fresh ();
		Scenes.Menu ();
	}

	public static void Level () {
		Fresh ();
		Scenes.Level ();
	}

	// Runs the commands and gives what they printed.
	public static string Run (params string[] commands) {
		int start = output.ToString ().Length;
		foreach (string command in commands) {
			Commands.Execute (command);
		}
		return output.ToString ().Substring (start);
	}

	public static GameObject Find (string name) { return Commands.Find (name); }
	public static T Get<T> (string name) { return Find (name).GetComponent<T> (); }
	public static bool Active (string name) { return Find (name).activeInHierarchy; }

	// Where the object is on screen, as the player would aim at it.
	public static string At (string name) { return At (Find (name).transform.position); }
	public static string At (Vector3 world) {
		Vector3 p = Camera.main.WorldToScreenPoint (world);
		return Math.Round (p.x) + " " + Math.Round (p.y);
	}
}
