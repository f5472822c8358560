using UnityEngine;

/// <summary>
/// The route's anchor: Rotate turns the route points (its children) about it, degreesPerSecond per
/// unit of amount.
/// </summary>
public class SplineCurveRotation : MonoBehaviour {
	public static SplineCurveRotation main;
	public float degreesPerSecond = 90f;

	public void Awake() {
		main = this;
	}

	public void Rotate(float amount) {
		Quaternion q = Quaternion.Euler(0, amount * degreesPerSecond, 0);
		for (int i = 0; i < transform.childCount; i++) {
			Transform point = transform.GetChild(i);
			point.position = transform.position + q * (point.position - transform.position);
		}
	}
}
