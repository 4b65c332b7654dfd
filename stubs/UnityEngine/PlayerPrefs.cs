// Stand-in for the Unity engine's PlayerPrefs: a plain key=value text file, named by the
// environment variable PLAYERPREFS, else playerprefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
						values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.ContainsKey(key) && int.TryParse(Values[key], out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

		public static string GetString(string key) { return Values.ContainsKey(key) ? Values[key] : ""; }

		public static void SetString(string key, string value) { Values[key] = value; }

		/// <summary>
		/// Nothing reaches the file until Save is called, while Unity also writes its preferences
		/// when the application quits.
		/// </summary>
		public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }

		public static void DeleteAll() { values = new Dictionary<string, string>(); }
	}
}
