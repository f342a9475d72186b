// Stand-in for Unity's PlayerPrefs (kept in a file in the user's application data, outside the
// checkout) and Resources (the assets the host registered). Not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static string file = System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "playerprefs.txt");
		static Dictionary<string, int> values;

		// Where Save writes and the first read loads from.
		public static string path {
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = File.Exists (file)
						? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
						: new Dictionary<string, int> ();
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int v;
			return Values.TryGetValue (key, out v) ? v : defaultValue;
		}
		public static void SetInt (string key, int value) { Values [key] = value; }
		public static void DeleteAll () { Values.Clear (); }
		public static void Save () {
			Directory.CreateDirectory (System.IO.Path.GetDirectoryName (file));
			File.WriteAllLines (file, Values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		// The host registers what a Resources folder would hold.
		public static void Register (string path, Object asset) { assets [path] = asset; }
		public static Object Load (string path) {
			Object asset;
			return assets.TryGetValue (path, out asset) ? asset : null;
		}
		public static Object Load (string path, Type type) {
			Object asset = Load (path);
			return type.IsInstanceOfType (asset) ? asset : null;
		}
	}
}
