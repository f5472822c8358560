using UnityEngine;

/// <summary>
/// PlayerPrefs for bools and bool arrays.
/// </summary>
public static class PlayerPrefsF {
	public static void SetBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static bool GetBool(string key) {
		return PlayerPrefs.GetInt(key) == 1;
	}

	/// <summary>Kept as a string of '1' and '0'.</summary>
	public static void SetBooleanArray(string key, bool[] values) {
		char[] chars = new char[values.Length];
		for(int i = 0; i < values.Length; i++) chars[i] = values[i] ? '1' : '0';
		PlayerPrefs.SetString(key, new string(chars));
	}

	/// <summary>Null when nothing was saved under the key.</summary>
	public static bool[] GetBooleanArray(string key) {
		if(!PlayerPrefs.HasKey(key)) return null;
		string s = PlayerPrefs.GetString(key);
		bool[] values = new bool[s.Length];
		for(int i = 0; i < s.Length; i++) values[i] = s[i] == '1';
		return values;
	}
}
