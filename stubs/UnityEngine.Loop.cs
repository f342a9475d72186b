// Stand-in for Unity's player loop and its globals (Time, Input, Screen, Application, Debug,
// WaitForSeconds): the host (the example or a test) lays out a scene and calls Engine.Run. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 0.02f;
		internal static double time;
		internal static int frameCount;
		internal static bool loaded;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		internal static readonly List<Routine> routines = new List<Routine> (), invokes = new List<Routine> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public double at;
			public int frame;
		}

		// Empties the scene and starts time again, as loading a new level does.
		public static void Reset () {
			objects.Clear ();
			destroys.Clear ();
			routines.Clear ();
			invokes.Clear ();
			Physics.touching.Clear ();
			Resources.assets.Clear ();
			Input.Reset ();
			time = 0;
			frameCount = 0;
			loaded = false;
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / frameTime); i > 0; i--) {
				Frame ();
			}
		}

		public static void Frame () {
			loaded = true;
			time += frameTime;
			frameCount++;
			Input.BeginFrame ();
			foreach (GameObject g in objects.Where (o => o.transform.parent == null).ToArray ()) {
				Wake (g);
			}
			MonoBehaviour[] scripts = Live ().OfType<MonoBehaviour> ().ToArray ();
			foreach (MonoBehaviour m in scripts.Where (s => !s.started)) {
				if (m.live) {
					m.started = true;
					m.Call ("Start");
				}
			}
			Input.SendMouseEvents ();
			// FixedUpdate runs exactly once each frame, with a physics step equal to the frame,
			// unlike Unity, where it can run zero or more times per rendered frame.
			Each (scripts, "FixedUpdate");
			Physics.Step (frameTime);
			Each (scripts, "Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner.live) {
					routines.Remove (r);
				} else if (r.frame < frameCount && r.at <= time + 1e-6) {
					Resume (r);
				}
			}
			foreach (Routine r in invokes.Where (i => i.at <= time + 1e-6).ToArray ()) {
				invokes.Remove (r);
				if (r.owner) {
					r.owner.Call (r.method);
				}
			}
			Each (scripts, "LateUpdate");
			Each (scripts, "OnGUI");
			foreach (KeyValuePair<Object, double> d in destroys.Where (d => d.Value <= time + 1e-6).ToArray ()) {
				destroys.Remove (d);
				if (d.Key) {
					d.Key.DestroyNow ();
				}
			}
		}

		static void Each (MonoBehaviour[] scripts, string method) {
			foreach (MonoBehaviour m in scripts) {
				if (m.live) {
					m.Call (method);
				}
			}
		}

		internal static IEnumerable<Component> Live () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).ToArray ();
		}

		// Awake (once) and OnEnable (each time it is activated) for what is active under g.
		internal static void Wake (GameObject g) {
			// Until the first frame has run, no Awake or OnEnable is sent from here, unlike Unity,
			// which calls them as soon as an active object gets the component.
			if (!loaded) {
				return;
			}
			foreach (Component c in g.GetComponentsInChildren<Component> ()) {
				if (!c.gameObject.activeInHierarchy) {
					continue;
				}
				if (!c.awoken) {
					c.awoken = true;
					c.OnAwake ();
				}
				MonoBehaviour m = c as MonoBehaviour;
				if (m is object && m.enabled && !m.enableSent) {
					m.enableSent = true;
					m.Call ("OnEnable");
				}
			}
		}

		internal static void Resume (Routine r) {
			routines.Remove (r);
			try {
				if (!r.body.MoveNext ()) {
					return;
				}
			} catch (Exception e) {
				Report (r.owner, "coroutine", e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
			routines.Add (r);
		}

		internal static void Report (Object where, string method, Exception e) {
			Console.WriteLine ("Exception in " + where + "." + method + ": " + e.GetType ().Name + ": " + e.Message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time { get { return (float)Engine.time; } }
		public static float timeSinceLevelLoad { get { return (float)Engine.time; } }
		/// <summary>
		/// Always the fixed 0.02, unlike Unity, where it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.frameTime; } }
	}

	/// <summary>
	/// Only these two keys exist here, unlike Unity's full key list, so "key" knows no other names.
	/// </summary>
	public enum KeyCode { None, Escape }

	// The host sets the pointer and the button before a frame; down and up each last one frame.
	public static class Input {
		public static Vector3 mousePosition;
		static bool pressed, held, down, up;
		static HashSet<KeyCode> queued = new HashSet<KeyCode> (), keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		static Collider touched;

		public static void SetMouseButton (bool isPressed) { pressed = isPressed; }
		public static void PressKey (KeyCode key) { queued.Add (key); }

		/// <summary>
		/// Only button 0 can answer true; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains (key); }

		internal static void Reset () {
			pressed = held = down = up = false;
			queued.Clear ();
			keysDown.Clear ();
			keysUp.Clear ();
			touched = null;
		}

		internal static void BeginFrame () {
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
			keysUp = keysDown;
			keysDown = queued;
			queued = new HashSet<KeyCode> ();
		}

		// OnMouseDown goes to the scripts of the collider under the pointer, then OnMouseDrag while held.
		internal static void SendMouseEvents () {
			string message = null;
			if (down) {
				RaycastHit hit;
				touched = Camera.main && Physics.Raycast (Camera.main.ScreenPointToRay (mousePosition), out hit) ? hit.collider : null;
				message = "OnMouseDown";
			} else if (held) {
				message = "OnMouseDrag";
			}
			if (touched && message != null) {
				touched.gameObject.Call (message);
			}
		}
	}

	public enum ScreenOrientation { Unknown, LandscapeLeft }

	public static class Screen {
		public static int width = 960, height = 640;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		// Stands in for the device's browser.
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public static class Debug {
		/// <summary>
		/// This writes to standard output instead of Unity's log.
		/// </summary>
		public static void Log (object message) { Console.WriteLine (message); }
	}
}
