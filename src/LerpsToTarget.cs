using UnityEngine;

/// <summary>
/// Eases its position and/or rotation toward the target each frame; Finish snaps there.
/// </summary>
public class LerpsToTarget : MonoBehaviour {
	public Transform target;
	public float moveSpeed = 2f;
	public bool lerpToPosition = true;
	public bool lerpToRotation = true;

	public void Update() {
		if (!target) return;
		float t = Mathf.Clamp01(moveSpeed * Time.deltaTime);
		if (lerpToPosition) transform.position = Vector3.Lerp(transform.position, target.position, t);
		if (lerpToRotation) transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, t);
	}

	public void Finish() {
		if (!target) return;
		if (lerpToPosition) transform.position = target.position;
		if (lerpToRotation) transform.rotation = target.rotation;
	}
}
