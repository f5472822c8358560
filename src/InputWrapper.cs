using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Named buttons and axes over Input. The GUI variants fire at most once per frame however many GUI
/// passes ask; AxisDown/AxisUp fire when the axis gets past +threshold/-threshold this frame.
/// </summary>
public static class InputWrapper {
	public const float threshold = 0.5f;

	static Dictionary<string, int> firedFrame = new Dictionary<string, int>();
	// Per axis: the frame it was last read, its value then, and its value on the frame before.
	static Dictionary<string, float[]> axes = new Dictionary<string, float[]>();

	public static bool GetButton(string name) { return Input.GetButton(name); }
	public static bool GetButtonDown(string name) { return Input.GetButtonDown(name); }
	public static float GetAxis(string name) { return Input.GetAxis(name); }

	public static bool GUIGetButtonDown(string name) {
		return Once(name, Input.GetButtonDown(name));
	}

	public static bool GUIGetAxisDown(string name) {
		float[] a = Read(name);
		return Once(name + "+", a[1] > threshold && a[2] <= threshold);
	}

	public static bool GUIGetAxisUp(string name) {
		float[] a = Read(name);
		return Once(name + "-", a[1] < -threshold && a[2] >= -threshold);
	}

	static bool Once(string key, bool happened) {
		int last;
		if(!happened || (firedFrame.TryGetValue(key, out last) && last == Time.frameCount)) return false;
		firedFrame[key] = Time.frameCount;
		return true;
	}

	static float[] Read(string name) {
		float[] a;
		if(!axes.TryGetValue(name, out a)) axes[name] = a = new float[] { -2, 0, 0 };
		int frame = Time.frameCount;
		if(a[0] != frame) {
			a[2] = a[0] == frame - 1 ? a[1] : 0;
			a[1] = Input.GetAxis(name);
			a[0] = frame;
		}
		return a;
	}
}
