// Stand-in for Unity's PlayerPrefs: keys and values kept in a text file in the working folder (path
// settable), read on first use and written by Save, so that the next run finds them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string file = "game.prefs";
		static Dictionary<string, string> values;

		/// <summary>Setting it drops what was read, so the next call reads the new file.</summary>
		public static string path {
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> all {
			get {
				if (values == null)
					values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
				return values;
			}
		}

		public static bool HasKey (string key) { return all.ContainsKey (key); }

		public static void SetString (string key, string value) { all [key] = value; }
		public static string GetString (string key, string defaultValue = "") { return HasKey (key) ? all [key] : defaultValue; }

		public static void SetInt (string key, int value) { SetString (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static int GetInt (string key, int defaultValue = 0) { return HasKey (key) ? int.Parse (all [key], CultureInfo.InvariantCulture) : defaultValue; }

		public static void SetFloat (string key, float value) { SetString (key, value.ToString ("R", CultureInfo.InvariantCulture)); }
		public static float GetFloat (string key, float defaultValue = 0) { return HasKey (key) ? float.Parse (all [key], CultureInfo.InvariantCulture) : defaultValue; }

		public static void Save () { File.WriteAllLines (file, all.Select (p => p.Key + "\t" + p.Value)); }
	}
}
