using UnityEngine;
using System;
using System.Globalization;
using System.Text;

/// <summary>
/// Text formatting for numbers, times and dates.
/// </summary>
public static class StringF {
	public static string Format(float value, int decimals) {
		return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
	}

	/// <summary>Thousands separated by commas, e.g. 1,234,567 (up to two decimals kept).</summary>
	public static string Commify(float value) {
		return value.ToString("#,0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>Letters spaced out: a space between every two characters.</summary>
	public static string Spacify(string s) {
		StringBuilder b = new StringBuilder();
		foreach(char c in s) {
			if(b.Length > 0) b.Append(' ');
			b.Append(c);
		}
		return b.ToString();
	}

	/// <summary>m:ss, or h:mm:ss from an hour on; seconds with the given decimals. Negative times show 0.</summary>
	public static string TimeFormat(float seconds, int decimals = 0) {
		double s = Math.Round(Mathf.Max(0, seconds), decimals);
		int h = (int)(s / 3600), m = (int)(s % 3600 / 60);
		string sec = (s % 60).ToString(decimals > 0 ? "00." + new string('0', decimals) : "00", CultureInfo.InvariantCulture);
		return (h > 0 ? h + ":" + m.ToString("00") : m.ToString()) + ":" + sec;
	}

	public static bool IsNumber(char c) {
		return char.IsDigit(c);
	}

	public static string DateToString(DateTime date) {
		return date.ToString("o", CultureInfo.InvariantCulture);
	}

	public static DateTime ParseDate(string s) {
		return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
	}
}
