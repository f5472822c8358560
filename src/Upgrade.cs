/*
 * Models a purchasable upgrade. Its power grows linearly with level, its cost follows a recursive
 * curve, and its level is saved in PlayerPrefs under "ug_" + name + "_level". A maxLevel of 0 or
 * less means the upgrade has no cap.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Upgrade {
	public string name;
	public string desc;
	public float baseCost;
	public float rampCost;
	public float addCost;
	public float power;
	public float maxLevel;
	public int completedToUnlock;
	public int level;
	
	public Upgrade () {
		name = "Blank";
		desc = "Does stuff";
		baseCost = 0f;
		rampCost = 0f;
		addCost = 0f;
		power = 0.1f;
		maxLevel = 10;
		completedToUnlock = 0;
		level = 0;
	}
	
	/// <summary>
	/// For a capped upgrade that has reached its max, the cost line is left out.
	/// </summary>
	public override string ToString () {
		string str = name;
		str += "\nLv " + level;
		if (maxLevel > 0) {
			str += " / " + maxLevel;
			if (level < maxLevel) str += "\nCost: $" + Cost().ToString("#,##0");
		} else str += "\nCost: $" + Cost().ToString("#,##0");
		str += "\n"+desc;
		return str;
	}
	
	public void Reset () {
		level = 0;
	}
	
	public bool CanUpgrade() {
		if (maxLevel <= 0) return true;
		return level < maxLevel;
	}
	
	public float Power () {
		return level * power;
	}
	
	public float Cost () {
		return Cost(level);
	}
	
	/// <summary>
	/// Cost at level 0 is baseCost, and each later level is floor(previous^rampCost + addCost). For
	/// example, base 100, ramp 1 and add 50 give 150 at level 1 and 200 at level 2. The recursion
	/// goes as deep as the level.
	/// </summary>
	public float Cost (float lv) {
		if (lv < 1) return baseCost;
		return Mathf.Floor(Mathf.Pow(Cost(lv-1), rampCost) + addCost);
	}
	
	public string Key () {
		return "ug_" + name;
	}
	
	public void Save () {
		PlayerPrefs.SetInt(Key() + "_level", level);
	}
	
	/// <summary>
	/// A missing key loads as 0. A stored level above a positive maxLevel is clamped to the max and
	/// saved back.
	/// </summary>
	public void Load () {
		level = PlayerPrefs.GetInt(Key() + "_level");
		if (maxLevel > 0 && level > maxLevel) {
			level = Mathf.FloorToInt(maxLevel);
			Save();
		}
	}
}
