/*
 * Returns a random point in a Bounds, drawing each axis between its min and max.
 */
using UnityEngine;

/// <summary>
/// Bounds helpers.
/// </summary>
public static class BoundsF {
	public static Vector3 RandomInside(Bounds b) {
		return new Vector3(Random.Range(b.min.x, b.max.x), Random.Range(b.min.y, b.max.y), Random.Range(b.min.z, b.max.z));
	}
}
