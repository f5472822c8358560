using UnityEngine;

/// <summary>
/// A value that eases toward a target, faster the higher its speed.
/// </summary>
public class Spring {
	public float value;
	public float target;
	public float speed;

	public Spring(float value, float speed) {
		this.value = value;
		this.target = value;
		this.speed = speed;
	}

	public void Update(float target) {
		this.target = target;
		Update();
	}

	public void Update() {
		value = Mathf.Lerp(value, target, speed * Time.deltaTime);
	}
}
