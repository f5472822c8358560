using UnityEngine;

/// <summary>
/// GUIStyle helpers; each returns a new style and leaves the given one untouched.
/// </summary>
public static class GUIStyleF {
	public static GUIStyle Clone(GUIStyle style) {
		return new GUIStyle(style);
	}

	public static GUIStyle Aligned(GUIStyle style, TextAnchor alignment) {
		GUIStyle s = new GUIStyle(style);
		s.alignment = alignment;
		return s;
	}

	public static GUIStyle FontSize(GUIStyle style, float size) {
		GUIStyle s = new GUIStyle(style);
		s.fontSize = Mathf.RoundToInt(size);
		return s;
	}
}
