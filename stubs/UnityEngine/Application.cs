// Stand-in for the Unity engine: Application (scene loading through the host, OpenURL printed),
// PlayerPrefs kept in a text file (one "key<TAB>type<TAB>value" line each) and Debug.Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The scene is changed at the end of the frame.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		// Every scene is in the build, so it is always fully streamed.
		public static float GetStreamProgressForLevel(string levelName) { return 1; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> values = new Dictionary<string, string[]>();
		static string file;

		// The file the values are kept in; setting it loads what the file holds.
		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] parts = line.Split('\t');
						if (parts.Length == 3) values[parts[0]] = new[] { parts[1], parts[2] };
					}
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v); }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Get(key, "string") ?? ""; }
		public static void SetInt(string key, int value) { Set(key, "int", value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value); }

		// Every key with its value, one "key = value" line each (the host's prefs command).
		public static string Dump() { return string.Join("\n", values.Keys.OrderBy(k => k, StringComparer.Ordinal).Select(k => k + " = " + values[k][1])); }

		static string Get(string key, string type)
		{
			string[] v;
			return values.TryGetValue(key, out v) && v[0] == type ? v[1] : null;
		}

		static void Set(string key, string type, string value)
		{
			values[key] = new[] { type, value };
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value[0] + "\t" + p.Value[1]));
		}
	}
}
