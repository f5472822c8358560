using UnityEngine;

/// <summary>
/// A route point the player drags over the ground with the mouse or a finger while planning.
/// </summary>
public class Draggable : MonoBehaviour {
	public float grabRadius = 50f;
	public bool dragging;

	public void Update() {
		if (Game.state != GameState.LevelPlanning || !Input.GetMouseButton(0)) {
			dragging = false;
			return;
		}
		Camera cam = Camera.main;
		Vector3 screen = cam.WorldToScreenPoint(transform.position);
		Vector3 mouse = Input.mousePosition;
		if (Input.GetMouseButtonDown(0)) {
			dragging = Vector2.Distance(new Vector2(mouse.x, mouse.y), new Vector2(screen.x, screen.y)) < grabRadius;
		}
		if (!dragging) return;
		// Solves a * (screen step of one unit along x) + b * (along z) = (mouse - point) for the ground move (a, b).
		Vector3 sx = cam.WorldToScreenPoint(transform.position + Vector3.right) - screen;
		Vector3 sz = cam.WorldToScreenPoint(transform.position + Vector3.forward) - screen;
		Vector3 d = mouse - screen;
		float det = sx.x * sz.y - sx.y * sz.x;
		if (det == 0) return;
		transform.position += new Vector3((d.x * sz.y - d.y * sz.x) / det, 0, (sx.x * d.y - sx.y * d.x) / det);
	}
}
