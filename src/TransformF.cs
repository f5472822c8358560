/*
 * Unit direction from one position to the other; Unity gives a zero vector when both positions
 * coincide.
 */
using UnityEngine;

/// <summary>
/// Transform helpers.
/// </summary>
public static class TransformF {
	public static Vector3 DirectionTo(Transform from, Transform to) {
		return (to.position - from.position).normalized;
	}
}
