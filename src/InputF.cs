using UnityEngine;

/// <summary>
/// Touch helpers.
/// </summary>
public static class InputF {
	/// <summary>
	/// The drag of the touches moving inside area (GUI coordinates) this frame, times scale, as a
	/// scroll velocity: dragging up scrolls down the list.
	/// </summary>
	public static Vector2 TouchVelocity(Rect area, float scale) {
		Vector2 v = Vector2.zero;
		foreach(Touch t in Input.touches) {
			Vector2 p = new Vector2(t.position.x, Screen.height - t.position.y);
			if(t.phase == TouchPhase.Moved && area.Contains(p)) v += new Vector2(-t.deltaPosition.x, t.deltaPosition.y) * scale;
		}
		return v;
	}
}
