using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// What puts a fire out, weakest first; drops are objects named after their kind.
/// </summary>
public enum Dousing { Water, Slurry, Chemicals }

/// <summary>
/// A thing that burns. Drops of water, slurry or chemicals wear its fire down; putting it out pays,
/// and putting out the level's last fire completes the level.
/// </summary>
public class Combustable : MonoBehaviour {
	public static int earnedCash;
	public static int earnedExp;
	public static bool reportResist;
	public static bool reportResistSlurry;
	public static List<Combustable> burning = new List<Combustable>();
	public static float waterPerDrop = 0.1f;

	public bool onFire;
	public Transform flames;
	public float fire = 1f;
	/// <summary>
	/// The weakest dousing that works on this fire.
	/// </summary>
	public Dousing needs = Dousing.Water;
	public int cash = 50;
	public int exp = 20;

	public static void Restart() {
		burning.Clear();
	}

	public void BurstIntoFlames() {
		if (onFire) return;
		onFire = true;
		flames = Instantiate(Game.fireEffect, transform.position, Quaternion.identity);
		flames.parent = transform;
		burning.Add(this);
	}

	public void OnTriggerEnter(Collider c) {
		if (!Enum.IsDefined(typeof(Dousing), c.name)) return;
		Dousing kind = (Dousing)Enum.Parse(typeof(Dousing), c.name);
		if (kind == Dousing.Water) Douse(Player.stats["waterpower"] * waterPerDrop, kind);
		if (kind == Dousing.Slurry) Douse(Player.stats["slurrypower"], kind);
		if (kind == Dousing.Chemicals) Douse(Player.stats["chempower"], kind);
	}

	public void Douse(float amount, Dousing kind) {
		if (!burning.Contains(this)) return;
		if (kind < needs) {
			reportResist = true;
			if (kind == Dousing.Slurry) reportResistSlurry = true;
			return;
		}
		fire -= amount;
		if (fire <= 0) Extinguish();
	}

	public void Extinguish() {
		onFire = false;
		if (flames) Destroy(flames.gameObject);
		burning.Remove(this);
		earnedCash += cash;
		earnedExp += exp;
		Player.AddCash(cash);
		Player.AddExp(exp);
		Player.stats["firesquenched"]++;
		Player.ReportScore("firesquenched");
		Achievables.Event("OnFireExtinguished");
		if (burning.Count == 0) Game.LevelCompleted();
	}
}
