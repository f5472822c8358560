using UnityEngine;

/// <summary>
/// GUI controls named "Control1", "Control2", ... in drawing order each GUI pass (for gamepad focus),
/// with an optional sound played on click.
/// </summary>
public static class GUIF {
	static int frame = -1;
	static int count;

	static void NameNext() {
		if(frame != Time.frameCount) {
			frame = Time.frameCount;
			count = 0;
		}
		GUI.SetNextControlName("Control" + (++count));
	}

	public static bool Button(Rect r, string text) { return Button(r, new GUIContent(text), 0, null); }
	public static bool Button(Rect r, string text, float outline, string sound) { return Button(r, new GUIContent(text), outline, sound); }

	/// <summary>The outline width is accepted for the callers' sake; the text is drawn once.</summary>
	public static bool Button(Rect r, GUIContent content, float outline, string sound) {
		NameNext();
		bool clicked = GUI.Button(r, content);
		if(clicked && sound != null) SoundMaster.Play(sound);
		return clicked;
	}

	public static void Box(Rect r, string text) { Box(r, new GUIContent(text)); }
	public static void Box(Rect r, string text, float outline) { Box(r, new GUIContent(text)); }
	public static void Box(Rect r, string text, Texture2D image) { Box(r, new GUIContent(text, image)); }

	public static void Box(Rect r, GUIContent content) {
		NameNext();
		GUI.Box(r, content);
	}

	public static void Label(Rect r, string text) {
		NameNext();
		GUI.Label(r, text);
	}

	public static void Label(Rect r, string text, GUIStyle style) {
		NameNext();
		GUI.Label(r, text, style);
	}

	public static bool ToggleButton(Rect r, bool value, string text) {
		return Button(r, text) ? !value : value;
	}
}
