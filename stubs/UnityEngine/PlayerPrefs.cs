// Stand-in for Unity's PlayerPrefs: values kept in memory and in a file (path), read back at the
// next start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// The save file, in the working folder unless the host or a test points it elsewhere.
		/// </summary>
		public static string path = "player.prefs";

		internal static Dictionary<string, object> s_values;

		static Dictionary<string, object> values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, object>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] parts = line.Split('\t');
							string value = Uri.UnescapeDataString(parts[2]);
							s_values[Uri.UnescapeDataString(parts[1])] = parts[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
								: parts[0] == "f" ? (object)float.Parse(value, CultureInfo.InvariantCulture) : value;
						}
				}
				return s_values;
			}
		}

		static T Get<T>(string _key, T _defaultValue)
		{
			return values.TryGetValue(_key, out object value) && value is T found ? found : _defaultValue;
		}

		public static void SetInt(string _key, int _value) { values[_key] = _value; }
		public static int GetInt(string _key) { return Get(_key, 0); }
		public static int GetInt(string _key, int _defaultValue) { return Get(_key, _defaultValue); }
		public static void SetFloat(string _key, float _value) { values[_key] = _value; }
		public static float GetFloat(string _key) { return Get(_key, 0f); }
		public static float GetFloat(string _key, float _defaultValue) { return Get(_key, _defaultValue); }
		public static void SetString(string _key, string _value) { values[_key] = _value; }
		public static string GetString(string _key) { return Get(_key, ""); }
		public static string GetString(string _key, string _defaultValue) { return Get(_key, _defaultValue); }
		public static bool HasKey(string _key) { return values.ContainsKey(_key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(value));
			}
			File.WriteAllLines(path, lines);
		}
	}
}
