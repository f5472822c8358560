using UnityEngine;

/// <summary>
/// Draws a bar as a grid of cells of one graphic, filled up to a fraction.
/// </summary>
public static class Bars {
	public static Texture2D graphic;

	/// <summary>cells: width = cells across, height = rows. The cell at the fraction's edge is filled in part.</summary>
	public static void Draw(Rect area, Rect cells, float fraction, Color full, Color empty, float padding) {
		int across = (int)cells.width, n = across * (int)cells.height;
		float w = area.width / cells.width, h = area.height / cells.height, filled = fraction * n;
		Color old = GUI.color;
		for(int i = 0; i < n; i++) {
			Rect cell = RectF.Trim(new Rect(area.x + i % across * w, area.y + i / across * h, w, h), padding);
			GUI.color = empty;
			GUI.DrawTexture(cell, graphic);
			float part = Mathf.Clamp01(filled - i);
			if(part <= 0) continue;
			cell.width *= part;
			GUI.color = full;
			GUI.DrawTexture(cell, graphic);
		}
		GUI.color = old;
	}
}
