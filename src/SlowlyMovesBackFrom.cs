using UnityEngine;

/// <summary>
/// The intro camera: it takes its target's place and view, then slowly backs away at rate units a second.
/// </summary>
public class SlowlyMovesBackFrom : MonoBehaviour {
	public Transform target;
	public float rate = 0.1f;

	public void ChangeTarget(Transform t) {
		target = t;
		transform.position = t.position;
		transform.rotation = t.rotation;
	}

	public void Update() {
		if (target) transform.position -= transform.forward * rate * Time.deltaTime;
	}
}
