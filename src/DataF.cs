using UnityEngine;
using System;

/// <summary>
/// Data helpers: text resources by line, random picks.
/// </summary>
public static class DataF {
	public static string[] LoadLines(string resourceName) {
		return Resources.Load<TextAsset>(resourceName).text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
	}

	public static T Choose<T>(T[] items) {
		return items[UnityEngine.Random.Range(0, items.Length)];
	}
}
