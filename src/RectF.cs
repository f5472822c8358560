/*
 * Every alignment helper funnels into Part, which sizes a sub-rect as fractions of the parent's
 * width and height and places it with alignment factors of 0, 0.5 or 1 on each axis. The Move
 * family steps by whole rect sizes, while Shift, Trim and Pad work in pixels. Each returns a new
 * Rect built from the input.
 */
using UnityEngine;

/// <summary>
/// Rect helpers in GUI coordinates (y down): parts by fractions of a rect, moves in rect-size steps,
/// shifts, trims and pads in pixels.
/// </summary>
public static class RectF {
	/// <summary>
	/// Alignment spreads the leftover space: for r = (0,0,200,100), w = 0.5, h = 0.5, alignX = 1,
	/// alignY = 0.5, the size is 100 by 50, x = (200-100)*1 = 100 and y = (100-50)*0.5 = 25;
	/// fractions above 1 make the leftover negative, so the part spills out of r.
	/// </summary>
	static Rect Part(Rect r, float w, float h, float alignX, float alignY) {
		float width = r.width * w, height = r.height * h;
		return new Rect(r.x + (r.width - width) * alignX, r.y + (r.height - height) * alignY, width, height);
	}

	public static Rect UpperLeft(this Rect r, float w, float h) { return Part(r, w, h, 0, 0); }
	public static Rect UpperCenter(this Rect r, float w, float h) { return Part(r, w, h, 0.5f, 0); }
	public static Rect UpperRight(this Rect r, float w, float h) { return Part(r, w, h, 1, 0); }
	public static Rect MiddleLeft(this Rect r, float w, float h) { return Part(r, w, h, 0, 0.5f); }
	public static Rect MiddleLeft(this Rect r, Vector2 size) { return Part(r, size.x, size.y, 0, 0.5f); }
	public static Rect MiddleCenter(this Rect r, float w, float h) { return Part(r, w, h, 0.5f, 0.5f); }
	public static Rect MiddleRight(this Rect r, float w, float h) { return Part(r, w, h, 1, 0.5f); }
	public static Rect MiddleRight(this Rect r, Vector2 size) { return Part(r, size.x, size.y, 1, 0.5f); }
	public static Rect BottomLeft(this Rect r, float w, float h) { return Part(r, w, h, 0, 1); }
	public static Rect BottomCenter(this Rect r, float w, float h) { return Part(r, w, h, 0.5f, 1); }
	public static Rect BottomRight(this Rect r, float w, float h) { return Part(r, w, h, 1, 1); }
	/// <summary>
	/// The Top variants use the same alignment as the Upper ones and give the same rects.
	/// </summary>
	public static Rect TopLeft(this Rect r, float w, float h) { return Part(r, w, h, 0, 0); }
	public static Rect TopCenter(this Rect r, float w, float h) { return Part(r, w, h, 0.5f, 0); }
	public static Rect TopRight(this Rect r, float w, float h) { return Part(r, w, h, 1, 0); }

	public static Rect Upper(this Rect r, float h) { return Part(r, 1, h, 0, 0); }
	public static Rect Top(this Rect r, float h) { return Part(r, 1, h, 0, 0); }
	public static Rect Bottom(this Rect r, float h) { return Part(r, 1, h, 0, 1); }
	public static Rect Left(this Rect r, float w) { return Part(r, w, 1, 0, 0); }

	/// <summary>A square in the upper right corner, its side a fraction of the rect's width or height.</summary>
	public static Rect UpperRightSquare(this Rect r, float f, bool ofWidth) {
		// The side comes from one dimension only: for a 300 by 100 rect, f = 0.5 and ofWidth false
		// give a 50-pixel square at x + 250; with ofWidth true the square may be taller than the
		// rect.
		float side = (ofWidth ? r.width : r.height) * f;
		return new Rect(r.x + r.width - side, r.y, side, side);
	}

	/// <summary>
	/// x and y count in widths and heights, so MoveDown(2) on (10,20,50,30) gives y = 20 + 60 = 80
	/// with the size kept.
	/// </summary>
	public static Rect Move(this Rect r, float x, float y) { return new Rect(r.x + r.width * x, r.y + r.height * y, r.width, r.height); }
	public static Rect MoveUp(this Rect r, float steps = 1) { return Move(r, 0, -steps); }
	public static Rect MoveDown(this Rect r, float steps = 1) { return Move(r, 0, steps); }
	public static Rect MoveLeft(this Rect r, float steps = 1) { return Move(r, -steps, 0); }
	public static Rect MoveRight(this Rect r, float steps = 1) { return Move(r, steps, 0); }

	public static Rect Shift(this Rect r, float x, float y) { return new Rect(r.x + x, r.y + y, r.width, r.height); }
	public static Rect Trim(this Rect r, float pixels) { return Pad(r, -pixels); }
	/// <summary>
	/// A negative pixels shrinks the rect on all sides: Trim(5) on a 50-wide rect leaves 40, and
	/// trimming more than half a side gives a negative size.
	/// </summary>
	public static Rect Pad(this Rect r, float pixels) { return new Rect(r.x - pixels, r.y - pixels, r.width + pixels * 2, r.height + pixels * 2); }
}
