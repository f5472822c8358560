using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sets numThingsOnFire of its children's Combustables, picked at random, on fire.
/// </summary>
public class ChildrenBurstIntoFlames : MonoBehaviour {
	public int numThingsOnFire;

	public void Start() {
		List<Combustable> left = new List<Combustable>(GetComponentsInChildren<Combustable>());
		for (int i = 0; i < numThingsOnFire && left.Count > 0; i++) {
			int pick = Random.Range(0, left.Count);
			left[pick].BurstIntoFlames();
			left.RemoveAt(pick);
		}
	}
}
