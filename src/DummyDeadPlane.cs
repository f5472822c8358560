using UnityEngine;

/// <summary>
/// The wreck a crash leaves: it falls to the ground, and crashed is set once it is down.
/// </summary>
public class DummyDeadPlane : MonoBehaviour {
	public static bool crashed;
	public float fallSpeed = 5f;
	public float ground = 0f;

	public void Update() {
		Vector3 p = transform.position;
		p.y = Mathf.Max(ground, p.y - fallSpeed * Time.deltaTime);
		transform.position = p;
		if (p.y <= ground) {
			crashed = true;
			enabled = false;
		}
	}
}
