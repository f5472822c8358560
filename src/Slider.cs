using UnityEngine;

/// <summary>
/// A rect that slides into place (SlideUp from below, SlideLeft from the right) or out of it
/// (SlideDown, SlideRight), one full size away.
/// </summary>
public class Slider {
	public Rect rect;
	public Vector2 offset;
	public Vector2 goal;
	public float speed = 3;

	public Slider(Rect rect) {
		this.rect = rect;
	}

	public Rect slideIn { get { return RectF.Move(rect, offset.x, offset.y); } }

	void SlideIn(Vector2 from) {
		if(goal == Vector2.zero) offset = from;
		goal = Vector2.zero;
	}

	public void SlideUp() { SlideIn(new Vector2(0, 1)); }
	public void SlideLeft() { SlideIn(new Vector2(1, 0)); }
	public void SlideDown() { goal = new Vector2(0, 1); }
	public void SlideRight() { goal = new Vector2(1, 0); }

	public void Finish() {
		offset = goal;
	}

	public void Update() {
		offset = Vector2.MoveTowards(offset, goal, speed * Time.deltaTime);
	}
}
