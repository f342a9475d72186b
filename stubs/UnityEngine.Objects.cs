// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only the members the game's scripts call, doing the engine's part for the example and
// the tests. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// As in Unity, a destroyed Object compares equal to null and tests false.
		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) {
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Equals is reference identity here, so a destroyed object does not equal null through
		/// Equals, whereas Unity's Equals compares the way == does.
		/// </summary>
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }
		/// <summary>
		/// The type appears by its short name, where Unity's ToString gives the full type name with
		/// its namespace.
		/// </summary>
		public override string ToString () { return name + " (" + base.GetType ().Name + ")"; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject or a Component can be copied here, and any other Object fails this
			// cast, while Unity's Instantiate clones it as well.
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = source.CloneInto (null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields (pair.Key, pair.Value, copies);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake (copy);
			return original is Component ? copies [original] : copy;
		}

		// Copies every field the component's own classes declare, pointing references into the copied
		// hierarchy at their copies, as Unity copies a prefab's serialized state.
		static void CopyFields (Object from, Object to, Dictionary<Object, Object> copies) {
			for (Type t = from.GetType (); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType) {
				// Every instance field is copied, including private fields without SerializeField
				// and readonly fields, whereas Unity's Instantiate carries over only serialized
				// fields.
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsDefined (typeof(NonSerializedAttribute), false)) {
						f.SetValue (to, Remap (f.GetValue (from), copies));
					}
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> copies) {
			Object o = value as Object;
			if (o is object) {
				return copies.ContainsKey (o) ? copies [o] : o;
			}
			Array array = value as Array;
			if (array != null) {
				array = (Array)array.Clone ();
				for (int i = 0; i < array.Length; i++) {
					array.SetValue (Remap (array.GetValue (i), copies), i);
				}
				return array;
			}
			// A List or other collection that is not an array keeps the same reference, so the
			// copy shares it and its references are not remapped, whereas Unity gives the copy its
			// own serialized list.
			return value;
		}

		public static void Destroy (Object o, float t = 0) {
			Engine.destroys.Add (new KeyValuePair<Object, double> (o, Engine.time + t));
		}

		internal virtual void DestroyNow () { destroyed = true; }

		public static T[] FindObjectsOfType<T> () where T : Component {
			return Engine.Live ().OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (active == value) {
				return;
			}
			active = value;
			if (value) {
				Engine.Wake (this);
			} else {
				foreach (MonoBehaviour m in GetComponentsInChildren<MonoBehaviour> (true)) {
					m.enableSent = false;
				}
			}
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }
		/// <summary>
		/// No Awake is sent here, unlike Unity, which calls Awake at once when a component is added
		/// to an active object.
		/// </summary>
		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
			List<T> found = new List<T> ();
			if (includeInactive || activeInHierarchy) {
				found.AddRange (components.OfType<T> ());
				foreach (Transform child in transform.children) {
					found.AddRange (child.gameObject.GetComponentsInChildren<T> (includeInactive));
				}
			}
			return found.ToArray ();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public static GameObject Find (string name) {
			// The argument is matched only against whole object names and is not followed as a
			// hierarchy path, as Unity's Find does with slashes.
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that was never defined gives an empty array here, unlike Unity, which throws.
			return Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}

		// Unity reports a message that nobody takes.
		public void SendMessage (string method, object value = null) {
			if (!(value == null ? Call (method) : Call (method, value))) {
				Debug.Log ("SendMessage " + method + " has no receiver!");
			}
		}

		// Calls the method of that name on each script of this object; false when none has it.
		internal bool Call (string method, params object[] arguments) {
			bool taken = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToArray ()) {
				taken |= m.Call (method, arguments);
			}
			return taken;
		}

		internal GameObject CloneInto (Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.active = active;
			copies [this] = copy;
			copies [transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip (1)) {
				copies [c] = copy.AddComponent (c.GetType ());
			}
			foreach (Transform child in transform.children) {
				child.gameObject.CloneInto (copy.transform, copies);
			}
			return copy;
		}

		internal override void DestroyNow () {
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.DestroyNow ();
			}
			foreach (Component c in components) {
				c.destroyed = true;
			}
			destroyed = true;
			transform.parent = null;
			Engine.objects.Remove (this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		[NonSerialized] internal bool awoken;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		internal virtual void OnAwake () { }
		internal override void DestroyNow () {
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool started, enableSent;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		// The method of that name, the most derived class's first, public or private.
		static MethodInfo Method (Type type, string name, int arguments) {
			string key = type.FullName + "." + name + "/" + arguments;
			MethodInfo found;
			if (!methods.TryGetValue (key, out found)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == arguments);
				}
				methods [key] = found;
			}
			return found;
		}

		// Runs a script method as the engine does: an exception is printed and the frame goes on.
		internal bool Call (string name, params object[] arguments) {
			MethodInfo m = Method (base.GetType (), name, arguments.Length);
			if (m == null) {
				return false;
			}
			ParameterInfo[] parameters = m.GetParameters ();
			for (int i = 0; i < arguments.Length; i++) {
				if (arguments [i] is IConvertible && parameters [i].ParameterType.IsPrimitive) {
					arguments [i] = Convert.ChangeType (arguments [i], parameters [i].ParameterType);
				}
			}
			try {
				object result = m.Invoke (this, arguments);
				if (result is IEnumerator) {
					StartCoroutine ((IEnumerator)result);
				}
			} catch (Exception e) {
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Engine.Report (this, name, inner);
			}
			return true;
		}

		internal override void OnAwake () { Call ("Awake"); }

		internal bool live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (new Engine.Routine { owner = this, body = routine }); }
		public void Invoke (string method, float delay) {
			Engine.invokes.Add (new Engine.Routine { owner = this, method = method, at = Engine.time + delay });
		}
		public static void print (object message) { Debug.Log (message); }
	}

	public enum Space { World, Self }

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the local values.
		public Transform parent {
			get { return parentTransform; }
			// Unity's parent setter keeps the world position, rotation and scale instead, changing
			// the local values.
			set {
				if (parentTransform is object) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value is object) {
					value.children.Add (this);
				}
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.name == name); }

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); } }
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p) {
			Vector3 v = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (v.x / s.x, v.y / s.y, v.z / s.z);
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			if (d.sqrMagnitude > 1e-12f) {
				rotation = Quaternion.LookRotation (d);
			}
		}
		public void Translate (Vector3 v) { position += rotation * v; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Rotate (float x, float y, float z, Space space) {
			Quaternion q = Quaternion.Euler (x, y, z);
			rotation = space == Space.World ? q * rotation : rotation * q;
		}
	}
}
