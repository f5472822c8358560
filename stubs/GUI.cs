// Stand-in for Unity's immediate-mode GUI: records each control drawn in a pass and answers clicks against it.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIRecord {
		public string kind, text;
		public Rect rect;
		public override string ToString() => kind + " \"" + text + "\" " + rect;
	}

	public static class GUI {
		static readonly GUISkin defaultSkin = new GUISkin { name = "Default" };
		static GUISkin current;
		public static GUISkin skin { get => current ?? defaultSkin; set => current = value; }
		public static Color color = Color.white, contentColor = Color.white;
		public static int depth;

		internal static List<GUIRecord> record = new List<GUIRecord>(), drawing = new List<GUIRecord>();
		static Vector2? pointer;
		static bool pressed, taken;
		static string nextName, focused = string.Empty;
		internal static Rect clip;

		internal static void BeginPass() {
			drawing = new List<GUIRecord>();
			taken = false;
			pressed = Input.GetMouseButtonDown(0);
			pointer = Input.GetMouseButton(0) ? new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) : null;
		}
		internal static void BeginScript() {
			current = null;
			color = contentColor = Color.white;
			depth = 0;
			clip = new Rect(0, 0, Screen.width, Screen.height);
			GUILayout.BeginScript();
		}
		internal static void EndPass() {
			record = drawing;
			GUILayout.EndPass();
		}
		internal static void Reset() {
			record = new List<GUIRecord>();
			drawing = new List<GUIRecord>();
			focused = string.Empty;
			nextName = null;
			GUILayout.EndPass();
		}

		internal static GUIRecord Record(string kind, Rect rect, GUIContent content) {
			var r = new GUIRecord { kind = kind, text = content?.text ?? string.Empty, rect = rect };
			drawing.Add(r);
			return r;
		}
		// The first control under the pointer takes it: on the press frame only, or while held.
		internal static bool Take(Rect rect, bool whileHeld) {
			string name = nextName;
			nextName = null;
			if (taken || pointer == null || !(whileHeld || pressed) || !rect.Contains(pointer.Value) || !clip.Contains(pointer.Value)) return false;
			taken = true;
			if (name != null) focused = name;
			return true;
		}

		static GUIContent C(string text) => new GUIContent(text);

		public static void Box(Rect r, string text) => Box(r, C(text), skin.box);
		public static void Box(Rect r, GUIContent content) => Box(r, content, skin.box);
		public static void Box(Rect r, string text, GUIStyle style) => Box(r, C(text), style);
		public static void Box(Rect r, GUIContent content, GUIStyle style) { Record("Box", r, content); nextName = null; }

		public static void Label(Rect r, string text) => Label(r, C(text), skin.label);
		public static void Label(Rect r, string text, GUIStyle style) => Label(r, C(text), style);
		public static void Label(Rect r, GUIContent content, GUIStyle style) { Record("Label", r, content); }

		public static bool Button(Rect r, string text) => Button(r, C(text), skin.button);
		public static bool Button(Rect r, GUIContent content) => Button(r, content, skin.button);
		public static bool Button(Rect r, GUIContent content, GUIStyle style) {
			Record("Button", r, content);
			// True on the frame the press lands, while Unity's Button reports a click when the
			// mouse is released over it.
			return Take(r, false);
		}

		public static bool RepeatButton(Rect r, string text) => RepeatButton(r, C(text), skin.button);
		public static bool RepeatButton(Rect r, GUIContent content, GUIStyle style) {
			Record("RepeatButton", r, content);
			return Take(r, true);
		}

		public static float HorizontalSlider(Rect r, float value, float left, float right) {
			GUIRecord rec = Record("Slider", r, null);
			if (Take(r, true)) value = left + (right - left) * Mathf.Clamp01((pointer.Value.x - r.x) / r.width);
			rec.text = value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
			return value;
		}

		/// <summary>
		/// Both DrawTexture overloads draw and record nothing, unlike Unity, which draws the image.
		/// </summary>
		public static void DrawTexture(Rect r, Texture image) { }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode) { }

		public static void SetNextControlName(string name) => nextName = name;
		public static void FocusControl(string name) => focused = name ?? string.Empty;
		public static string GetNameOfFocusedControl() => focused;
	}
}
