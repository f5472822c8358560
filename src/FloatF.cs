/*
 * Thin float helpers: Floor passes to Mathf.Floor, Commify to StringF.Commify.
 */
using UnityEngine;

/// <summary>
/// Float helpers.
/// </summary>
public static class FloatF {
	public static float Floor(float value) {
		return Mathf.Floor(value);
	}

	public static string Commify(float value) {
		return StringF.Commify(value);
	}
}
