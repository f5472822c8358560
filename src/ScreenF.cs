using UnityEngine;

/// <summary>
/// Rects of the whole screen in GUI coordinates.
/// </summary>
public static class ScreenF {
	public static Rect all { get { return new Rect(0, 0, Screen.width, Screen.height); } }

	public static Rect Right(float f) { return all.UpperRight(f, 1); }
}
