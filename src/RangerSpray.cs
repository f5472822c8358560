using UnityEngine;
using System;

/// <summary>
/// The ranger's hose: finds the closest burning Combustable within range of origin.
/// </summary>
[Serializable]
public class RangerSpray {
	public float range = 10f;
	[NonSerialized]
	public Transform origin;

	public Combustable GetClosestTarget() {
		Combustable closest = null;
		float best = range;
		foreach (Combustable c in Combustable.burning) {
			float d = Vector3.Distance(origin.position, c.transform.position);
			if (d <= best) {
				closest = c;
				best = d;
			}
		}
		return closest;
	}
}
