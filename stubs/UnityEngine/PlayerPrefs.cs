// Stand-in for the Unity engine's PlayerPrefs: typed values kept in memory and saved to a JSON file the host names.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> _values = new Dictionary<string, string>();
		private static string _file;

		public static string FilePath
		{
			get { return _file; }
			set
			{
				_file = value;
				_values = value != null && File.Exists(value)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(value))
					: new Dictionary<string, string>();
			}
		}

		internal static void Reset() { FilePath = null; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, "i:", out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, "f:", out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Get(key, "s:", out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { _values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { _values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { _values[key] = "s:" + value; }

		/// <summary>
		/// Only this call writes the file, and it writes nothing while no path is set; Unity also
		/// writes preferences by itself when the application quits.
		/// </summary>
		public static void Save()
		{
			if (_file != null)
				File.WriteAllText(_file, JsonSerializer.Serialize(_values));
		}

		private static bool Get(string key, string type, out string value)
		{
			value = null;
			if (!_values.TryGetValue(key, out string stored) || !stored.StartsWith(type))
				return false;
			value = stored.Substring(2);
			return true;
		}
	}
}
