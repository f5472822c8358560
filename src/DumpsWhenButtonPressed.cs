using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The plane's drops: water while "Drop" (or the mouse/a finger) is held, one slurry per "UButton"
/// press and one chemicals per "AButton" press. Each drop is an object named after its Dousing kind
/// that falls from below the plane, drifting with the wind, onto the Combustables it meets; the drops
/// still falling go when the plane is deactivated at the flight's end.
/// </summary>
public class DumpsWhenButtonPressed : MonoBehaviour {
	/// <summary>
	/// Set when deploying, so the press that deployed drops nothing; cleared once the input is released.
	/// </summary>
	public static bool dontDrop;
	public Transform water;
	public Transform slurry;
	public Transform chemicals;
	public float fallSpeed = 10f;
	public float ground = 0f;
	public List<Transform> drops = new List<Transform>();

	public void Update() {
		bool held = InputWrapper.GetButton("Drop") || Input.GetMouseButton(0) || Input.touches.Length > 0;
		if (!held) dontDrop = false;
		if (held && !dontDrop && Player.CanDropWater()) {
			Drop(water, Dousing.Water);
			Player.DroppedWater(Time.deltaTime);
		}
		if (InputWrapper.GetButtonDown("UButton") && Player.CanDropSlurry()) {
			Drop(slurry, Dousing.Slurry);
			Player.DropSlurry();
		}
		if (InputWrapper.GetButtonDown("AButton") && Player.CanDropChemicals()) {
			Drop(chemicals, Dousing.Chemicals);
			Player.DropChemicals();
		}

		Vector3 fall = (Vector3.down * fallSpeed + Game.wind * Game.windSpeed) * Time.deltaTime;
		for (int i = drops.Count - 1; i >= 0; i--) {
			drops[i].position += fall;
			if (drops[i].position.y < ground) {
				Destroy(drops[i].gameObject);
				drops.RemoveAt(i);
			}
		}
	}

	public void OnDisable() {
		foreach (Transform drop in drops) Destroy(drop.gameObject);
		drops.Clear();
	}

	public void Drop(Transform prefab, Dousing kind) {
		Transform drop = Instantiate(prefab, transform.position + Vector3.down, Quaternion.identity);
		drop.name = kind.ToString();
		drops.Add(drop);
	}
}
