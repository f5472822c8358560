using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Named float values; a missing name reads 0. Saves itself in PlayerPrefs under a prefix: one key
/// listing the names, one float per name.
/// </summary>
public class Table {
	Dictionary<string, float> values = new Dictionary<string, float>();

	public float this[string key] {
		get {
			float v;
			values.TryGetValue(key, out v);
			return v;
		}
		set { values[key] = value; }
	}

	/// <summary>A copy, so the table may be written while its keys are walked.</summary>
	public List<string> Keys { get { return new List<string>(values.Keys); } }

	public void Add(string key, float value) {
		values[key] = value;
	}

	public bool ContainsKey(string key) {
		return values.ContainsKey(key);
	}

	public void SaveToPlayerPrefs(string prefix) {
		PlayerPrefs.SetString(prefix, string.Join("\n", values.Keys));
		foreach(KeyValuePair<string, float> pair in values) {
			PlayerPrefs.SetFloat(prefix + "_" + pair.Key, pair.Value);
		}
	}

	/// <summary>Sets every saved name; names not saved keep their values.</summary>
	public void LoadFromPlayerPrefs(string prefix) {
		if(!PlayerPrefs.HasKey(prefix)) return;
		foreach(string key in PlayerPrefs.GetString(prefix).Split('\n')) {
			values[key] = PlayerPrefs.GetFloat(prefix + "_" + key);
		}
	}
}
