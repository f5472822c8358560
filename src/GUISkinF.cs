/*
 * Sets one rounded font size on a skin's box, button, label, toggle and text field styles, e.g.
 * 13.6 becomes 14.
 */
using UnityEngine;

/// <summary>
/// GUISkin helpers.
/// </summary>
public static class GUISkinF {
	public static void FontSize(GUISkin skin, float size) {
		int s = Mathf.RoundToInt(size);
		skin.box.fontSize = s;
		skin.button.fontSize = s;
		skin.label.fontSize = s;
		skin.toggle.fontSize = s;
		skin.textField.fontSize = s;
	}
}
