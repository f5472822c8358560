/*
 * Registers achievements, restoring each earned flag from PlayerPrefs under "ach_" + id; Event
 * runs every matching action, saves the achievement it returns and, the first time that one is
 * earned, stores the flag and reports it through sendFunc.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The registered achievements: events run their actions, and one newly earned is saved and sent once.
/// </summary>
public static class Achievables {
	public static Dictionary<string, Achievable> achievables = new Dictionary<string, Achievable>();
	public static Action<string, Action<bool>> sendFunc;

	public static void Register(string id, Achievable a) {
		a.id = id;
		// Only a stored 1 counts as earned; a missing key reads as 0.
		a.earned = PlayerPrefs.GetInt(Key(id)) == 1;
		a.Load();
		a.Register();
		achievables[id] = a;
	}

	public static void Event(string name) {
		foreach (Achievable a in achievables.Values) {
			AchievableAction action;
			if (!a.actions.TryGetValue(name, out action)) continue;
			Achievable checkedOne = action(string.Empty);
			checkedOne.Save();
			if (!checkedOne.earned && checkedOne.Earned()) {
				checkedOne.earned = true;
				PlayerPrefs.SetInt(Key(checkedOne.id), 1);
				sendFunc(checkedOne.id, Player.DummyCallback);
			}
		}
	}

	public static void SendAllEarnedAchievables() {
		foreach (Achievable a in achievables.Values) {
			if (a.earned) sendFunc(a.id, Player.DummyCallback);
		}
	}

	static string Key(string id) {
		return "ach_" + id;
	}
}
