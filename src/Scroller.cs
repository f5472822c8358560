using UnityEngine;

/// <summary>
/// A scroll position driven by a velocity that dies down.
/// </summary>
public class Scroller {
	public Vector2 position;
	public Vector2 velocity;
	public float damping = 5;

	public void Update() {
		position += velocity * Time.deltaTime;
		velocity *= Mathf.Max(0, 1 - damping * Time.deltaTime);
	}
}
