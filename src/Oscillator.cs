using UnityEngine;
using System;

/// <summary>
/// A value swinging from min to max and back along a cosine, speed cycles per second.
/// </summary>
[Serializable]
public class Oscillator {
	public float min = 0;
	public float max = 1;
	public float speed = 1;
	public float value;
	float time;

	public Oscillator() {}

	public Oscillator(float min, float max, float speed) {
		this.min = min;
		this.max = max;
		this.speed = speed;
		value = min;
	}

	public void Update() {
		time += Time.deltaTime * speed;
		value = Mathf.Lerp(min, max, 0.5f - 0.5f * Mathf.Cos(time * 2 * Mathf.PI));
	}
}
