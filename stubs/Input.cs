// Stand-in for Unity's Input: mouse, touches, keys, named buttons and axes, all set by the host (Host.Click/Press/...).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { UpArrow = 273, DownArrow = 274 }

	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		internal static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly Dictionary<KeyCode, bool> keys = new Dictionary<KeyCode, bool>();
		static Dictionary<string, bool> buttonsBefore = new Dictionary<string, bool>();
		static readonly List<string> pressed = new List<string>(), releasing = new List<string>();
		static Vector2? click;
		static bool mouse, mouseBefore, releaseMouse;

		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];

		/// <summary>
		/// Only button 0 can be down here; Unity reports buttons 1 and 2 as well.
		/// </summary>
		public static bool GetMouseButton(int b) => b == 0 && mouse;
		public static bool GetMouseButtonDown(int b) => b == 0 && mouse && !mouseBefore;

		public static bool GetKey(KeyCode k) => keys.GetValueOrDefault(k);

		/// <summary>
		/// A button or axis never set reads false or 0, without smoothing, while Unity throws for
		/// names not defined in its input settings.
		/// </summary>
		public static bool GetButton(string b) => buttons.GetValueOrDefault(b);
		public static bool GetButtonDown(string b) => GetButton(b) && !buttonsBefore.GetValueOrDefault(b);
		public static float GetAxis(string a) => axes.GetValueOrDefault(a);

		internal static void Click(float x, float y) => click = new Vector2(x, y);
		internal static void Press(string b) => pressed.Add(b);
		internal static void SetMouse(float x, float y, bool held) {
			mousePosition = new Vector3(x, Screen.height - y, 0);
			mouse = held;
		}

		internal static void BeginFrame() {
			if (click is Vector2 c) {
				SetMouse(c.x, c.y, true);
				releaseMouse = true;
				click = null;
			}
			foreach (string b in pressed) buttons[b] = true;
			releasing.AddRange(pressed);
			pressed.Clear();
		}

		internal static void EndFrame() {
			mouseBefore = mouse;
			if (releaseMouse) mouse = releaseMouse = false;
			buttonsBefore = new Dictionary<string, bool>(buttons);
			foreach (string b in releasing) buttons[b] = false;
			releasing.Clear();
		}

		internal static void Reset() {
			buttons.Clear(); axes.Clear(); keys.Clear(); buttonsBefore.Clear();
			pressed.Clear(); releasing.Clear();
			click = null;
			mouse = mouseBefore = releaseMouse = false;
			mousePosition = Vector3.zero;
			touches = new Touch[0];
		}
	}
}
