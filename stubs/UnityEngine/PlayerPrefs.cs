// Stand-in for Unity's player preferences (UnityEngine.PlayerPrefs): ints by key, kept in the
// file playerprefs.txt ("key<TAB>value" lines) in the data folder (the setting GAME_DATA_DIR,
// default ./data); Save writes the file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static partial class PlayerPrefs
	{
		private static Dictionary<string, int> values_;

		private static string PathOf()
		{
			return Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "./data", "playerprefs.txt");
		}

		private static Dictionary<string, int> Values()
		{
			if (values_ != null) return values_;
			values_ = new Dictionary<string, int>();
			if (!File.Exists(PathOf())) return values_;
			foreach (string line in File.ReadAllLines(PathOf()))
			{
				string[] p = line.Split('\t');
				if (p.Length == 2 && int.TryParse(p[1], out int v)) values_[p[0]] = v;
			}
			return values_;
		}

		public static int GetInt(string key, int defaultValue)
		{
			lock (typeof(PlayerPrefs)) return Values().TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			lock (typeof(PlayerPrefs)) Values()[key] = value;
		}

		public static void Save()
		{
			lock (typeof(PlayerPrefs))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(PathOf()));
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, int> kv in Values()) lines.Add(kv.Key + "\t" + kv.Value);
				File.WriteAllLines(PathOf(), lines);
			}
		}
	}
}
