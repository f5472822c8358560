// Stand-in for Unity's PlayerPrefs: values kept in memory, loaded lazily from and saved to a JSON file (PlayerPrefs.path).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		static string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, string> data;

		public static string path { get => file; set { file = value; data = null; } }

		static Dictionary<string, string> Data {
			get {
				if (data == null)
					data = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
				return data;
			}
		}
		static string Get(string key, char type) => Data.TryGetValue(key, out string v) && v[0] == type ? v.Substring(2) : null;

		public static void SetInt(string key, int value) => Data[key] = "i:" + value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => Data[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture);
		public static void SetString(string key, string value) => Data[key] = "s:" + value;
		public static int GetInt(string key, int defaultValue = 0) =>
			Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) =>
			Get(key, 'f') is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteAll() {
			data = new Dictionary<string, string>();
			// DeleteAll writes the emptied store to the file at once, while Unity only clears the
			// values and leaves writing to Save or application quit.
			Save();
		}
		public static void Save() {
			string dir = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(dir);
			File.WriteAllText(file, JsonSerializer.Serialize(Data));
		}
	}
}
