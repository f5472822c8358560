using UnityEngine;

/// <summary>
/// Flies the plane along the planned route (SplineCurveTest.spline) at the plane's speed, turning
/// toward the point ahead at the plane's turning rate; it disables itself at the route's end.
/// </summary>
public class Seeker : MonoBehaviour {
	public SplineCurveTest route;
	/// <summary>
	/// Kept aimAhead along the route, past the point the plane turns toward, so that on a bend the
	/// heading lags it and PlaneAnimController banks toward it.
	/// </summary>
	public Transform target;
	public float lookAhead = 1f;
	public float aimAhead = 8f;
	public float distance;

	public void Update() {
		if (Game.state != GameState.LevelPlaying) return;
		SplineCurve spline = Route();
		distance += Player.stats["planespeed"] * Time.deltaTime;
		float length = spline.Length();
		transform.position = spline.GetPoint(distance / length);
		Vector3 ahead = spline.GetPoint((distance + lookAhead) / length);
		if (target) target.position = spline.GetPoint((distance + aimAhead) / length);
		Vector3 dir = ahead - transform.position;
		if (dir.x != 0 || dir.z != 0) {
			float yaw = transform.rotation.eulerAngles.y;
			float turn = Mathf.Repeat(Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg - yaw + 180f, 360f) - 180f;
			float step = Player.stats["planeturning"] * Time.deltaTime;
			transform.rotation = Quaternion.Euler(0, yaw + Mathf.Clamp(turn, -step, step), 0);
		}
		if (distance >= length) enabled = false;
	}

	/// <summary>
	/// Back to the route's start, facing along it, and flying again.
	/// </summary>
	public void Restart() {
		enabled = true;
		distance = 0;
		SplineCurve spline = Route();
		transform.position = spline.GetPoint(0);
		transform.rotation = Quaternion.LookRotation(spline.GetPoint(lookAhead / spline.Length()) - transform.position);
	}

	SplineCurve Route() {
		if (!route) route = FindObjectsOfType<SplineCurveTest>()[0];
		return route.spline;
	}
}
