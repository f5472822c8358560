// Stand-in for Unity's IMGUI look: GUISkin, GUIStyle, GUIStyleState, GUIContent and their enums.
using System;
using System.Linq;

namespace UnityEngine {
	public enum TextAnchor { UpperLeft, UpperCenter, MiddleCenter }
	public enum ScaleMode { ScaleToFit }

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle {
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public RectOffset border = new RectOffset();
		public TextAnchor alignment;
		public int fontSize;

		public GUIStyle() { }
		public GUIStyle(GUIStyle other) {
			name = other.name; alignment = other.alignment; fontSize = other.fontSize;
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active);
			border = new RectOffset(other.border.left, other.border.right, other.border.top, other.border.bottom);
		}
		static GUIStyleState Copy(GUIStyleState s) => new GUIStyleState { background = s.background, textColor = s.textColor };

		public static GUIStyle none => new GUIStyle();
		public static implicit operator GUIStyle(string styleName) => GUI.skin.GetStyle(styleName);

		internal Vector2 CalcSize(GUIContent content) {
			// Unity measures text with the style's font and adds padding; here each character is
			// half a line wide, and a line is 1.25 times the font size (14 when unset), with one
			// line more for any image.
			float line = (fontSize > 0 ? fontSize : 14) * 1.25f;
			string[] lines = (content.text ?? string.Empty).Split('\n');
			return new Vector2(lines.Max(l => l.Length) * line * 0.5f + (content.image != null ? line : 0), lines.Length * line);
		}
	}

	public class GUISkin : Object {
		public GUIStyle box = Named("box"), button = Named("button"), toggle = Named("toggle"), label = Named("label"),
			textField = Named("textfield");
		static GUIStyle Named(string n) => new GUIStyle { name = n };

		public GUIStyle GetStyle(string styleName) {
			GUIStyle s = new[] { box, button, toggle, label, textField }
				.FirstOrDefault(st => string.Equals(st.name, styleName, StringComparison.OrdinalIgnoreCase));
			if (s == null) Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return s ?? GUIStyle.none;
		}
	}

	public class GUIContent {
		public string text = string.Empty;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}
}
