using UnityEngine;

/// <summary>
/// Camera helpers.
/// </summary>
public static class CameraF {
	/// <summary>Where the transform shows on screen, in GUI coordinates (y down); z is the depth.</summary>
	public static Vector3 GetScreenPosition(Camera cam, Transform t) {
		Vector3 p = cam.WorldToScreenPoint(t.position);
		p.y = Screen.height - p.y;
		return p;
	}

	public static Vector3 GetScreenPosition(Transform t) {
		return GetScreenPosition(Camera.main, t);
	}
}
