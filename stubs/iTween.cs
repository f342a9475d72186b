// Stand-in for the iTween tweening library and its iTweenPath component, written from the game's
// calls: each tween is a component on its object and advances with the frames.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutElastic }

	string kind;
	Hashtable args;
	float delay, duration, elapsed;
	bool begun;
	Vector3 from, to;
	Renderer fading;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	// Keys "position", or "x"/"y"/"z"; "time" or "speed"; "delay"; "easetype"; "oncomplete" with
	// "oncompletetarget", whose method gets the message when the move ends.
	public static void MoveTo (GameObject target, Hashtable args) { Add (target, "move", args); }

	// Keys "x", "y", "time", "easetype"; a new ScaleTo replaces the one running on the object,
	// unless it asks for the same again.
	public static void ScaleTo (GameObject target, Hashtable args) {
		foreach (iTween running in target.components.OfType<iTween> ().Where (t => t.kind == "scale" && t.enabled)) {
			if (running.args.Count == args.Count && args.Keys.Cast<object> ().All (k => Equals (args [k], running.args [k]))) {
				return;
			}
			running.enabled = false;
			Destroy (running);
		}
		Add (target, "scale", args);
	}

	// Keys "alpha" or "amount", "delay", "time": the alpha of the renderer's material colour.
	public static void FadeTo (GameObject target, Hashtable args) { Add (target, "fade", args); }

	static void Add (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.delay = tween.Number ("delay", 0);
	}

	float Number (string key, float otherwise) { return args.Contains (key) ? Convert.ToSingle (args [key]) : otherwise; }

	void Begin () {
		begun = true;
		duration = Number ("time", 1);
		if (kind == "move") {
			from = transform.position;
			to = args.Contains ("position") ? (Vector3)args ["position"] : new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
			if (args.Contains ("speed")) {
				duration = Vector3.Distance (from, to) / Number ("speed", 1);
			}
		} else if (kind == "scale") {
			from = transform.localScale;
			to = new Vector3 (Number ("x", from.x), Number ("y", from.y), from.z);
		} else {
			fading = GetComponent<Renderer> ();
			from = new Vector3 (fading ? fading.material.color.a : 1, 0, 0);
			to = new Vector3 (Number ("alpha", Number ("amount", 0)), 0, 0);
		}
	}

	void Update () {
		if (!begun) {
			delay -= Time.deltaTime;
			if (delay > 0) {
				return;
			}
			Begin ();
		}
		elapsed += Time.deltaTime;
		float done = duration <= 0 ? 1 : Mathf.Clamp01 (elapsed / duration);
		Vector3 now = Vector3.Lerp (from, to, Ease (done));
		if (kind == "move") {
			transform.position = now;
		} else if (kind == "scale") {
			transform.localScale = now;
		} else if (fading) {
			Color c = fading.material.color;
			fading.material.color = new Color (c.r, c.g, c.b, now.x);
		}
		if (done >= 1) {
			enabled = false;
			Destroy (this);
			if (args.Contains ("oncomplete")) {
				GameObject target = args.Contains ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
				target.SendMessage ((string)args ["oncomplete"]);
			}
		}
	}

	float Ease (float t) {
		if (args.Contains ("easetype") && (EaseType)args ["easetype"] == EaseType.easeOutElastic && t > 0 && t < 1) {
			return (float)(Math.Pow (2, -10 * t) * Math.Sin ((t - 0.075) * 2 * Math.PI / 0.3) + 1);
		}
		return t;
	}

	// The point that far along the straight segments through the points; percent is clamped to 0..1.
	public static Vector3 PointOnPath (Vector3[] path, float percent) {
		if (path.Length == 1) {
			return path [0];
		}
		float along = Mathf.Clamp01 (percent) * (path.Length - 1);
		int i = Math.Min ((int)along, path.Length - 2);
		return Vector3.Lerp (path [i], path [i + 1], along - i);
	}

	public static void PutOnPath (GameObject target, Vector3[] path, float percent) {
		target.transform.position = PointOnPath (path, percent);
	}

	// Editor gizmo drawing: nothing to draw here.
	public static void DrawPath (Vector3[] path) { }
}

public class iTweenPath : MonoBehaviour {
	public Vector3[] nodes = new Vector3[0];

	// The points of the path on the active object of that name.
	public static Vector3[] GetPath (string name) {
		GameObject holder = GameObject.Find (name);
		iTweenPath path = holder ? holder.GetComponent<iTweenPath> () : null;
		return path ? (Vector3[])path.nodes.Clone () : null;
	}
}
