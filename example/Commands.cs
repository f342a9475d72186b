using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands: time, the pointer, keys, a UI button's OnClick, and what the player sees.
/// </summary>
public static class Commands {
	public static void Execute (string line) {
		// RemoveEmptyEntries drops repeated spaces, so "wait  1" gives two words and a blank line
		// gives none.
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// A missing argument (an index past the end) or a word that is not a number prints "bad
		// arguments"; any other exception is not caught here.
		try {
			Run (words);
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine ("bad arguments: " + line);
		}
	}

	static void Run (string[] w) {
		switch (w [0]) {
		case "wait":
			// Engine.Run rounds seconds to whole frames: "wait 1" is 1 / 0.02 = 50 frames, and
			// "wait 0.005" rounds to none.
			Engine.Run (Number (w [1]));
			break;
		case "press":
			Pointer (w, true);
			break;
		case "move":
			Pointer (w, null);
			break;
		case "release":
			Pointer (w, false);
			break;
		case "click":
			// This takes two frames: Input.BeginFrame reports the button down in the first and up
			// in the second.
			Pointer (w, true);
			Pointer (w, false);
			break;
		case "key":
			KeyCode key;
			if (!Enum.TryParse (w [1], out key)) {
				Console.WriteLine ("unknown key " + w [1]);
				return;
			}
			Input.PressKey (key);
			// The queued key is reported down in the first frame and up in the second, so
			// GetKeyDown is true exactly once.
			Engine.Run (2 * Engine.frameTime);
			break;
		case "send":
			Send (w);
			break;
		case "show":
			Show (string.Join (" ", w.Skip (1)));
			break;
		case "pref":
			Console.WriteLine (w [1] + " = " + PlayerPrefs.GetInt (w [1]));
			break;
		default:
			Console.WriteLine ("unknown command " + w [0]);
			break;
		}
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	// Sets the pointer (where X Y are given) and the button, then runs one frame.
	static void Pointer (string[] w, bool? pressed) {
		if (w.Length > 2) {
			Input.mousePosition = new Vector3 (Number (w [1]), Number (w [2]), 0);
		}
		if (pressed.HasValue) {
			Input.SetMouseButton (pressed.Value);
		}
		Engine.Frame ();
	}

	// The first active object of that name, else the first inactive one.
	public static GameObject Find (string name) {
		// OrderBy on the bool puts false (active) first and, being stable, keeps scene order
		// within each group.
		GameObject found = Engine.objects.Where (g => g.name == name).OrderBy (g => !g.activeInHierarchy).FirstOrDefault ();
		if (found == null) {
			Console.WriteLine ("no object named " + name);
		}
		return found;
	}

	static void Send (string[] w) {
		GameObject target = Find (w [1]);
		if (target == null) {
			return;
		}
		int number;
		if (w.Length < 4) {
			// With only a target and a method the message has no argument; without the method
			// word, w[2] throws and Execute reports bad arguments.
			target.SendMessage (w [2]);
		} else if (int.TryParse (w [3], out number)) {
			// SetActive is called directly rather than sent as a message: 0 gives false and any
			// other number gives true.
			if (w [2] == "SetActive") {
				target.SetActive (number != 0);
			} else {
				target.SendMessage (w [2], number);
			}
		} else if (Find (w [3]) != null) {
			target.SendMessage (w [2], Find (w [3]));
		}
	}

	static void Show (string name) {
		GameObject g = Find (name);
		if (g == null) {
			return;
		}
		Vector3 p = g.transform.position;
		string line = name + " active=" + g.activeInHierarchy + " position=" + p + " rotation=" + g.transform.eulerAngles + " scale=" + g.transform.localScale;
		// z is positive only for a point in front of the camera; with no main camera the zero
		// vector leaves the screen part out.
		Vector3 s = Camera.main ? Camera.main.WorldToScreenPoint (p) : Vector3.zero;
		if (s.z > 0) {
			line += " screen=" + Math.Round (s.x) + " " + Math.Round (s.y);
		}
		if (g.GetComponent<TextMesh> () != null) {
			line += " text=\"" + g.GetComponent<TextMesh> ().text + "\"";
		}
		if (g.GetComponent<AudioSource> () != null) {
			line += " audio=" + (g.GetComponent<AudioSource> ().isPlaying ? "playing" : "stopped");
		}
		if (g.GetComponent<Image> () != null) {
			line += " image=" + (g.GetComponent<Image> ().enabled ? "on" : "off");
		}
		Console.WriteLine (line);
	}
}
