/*
 * The virtual hooks are empty, so a subclass overrides only the ones it needs. This class calls
 * none of them itself, so the order they run in is set by whatever drives the state through
 * target. The protected shorthands forward their arguments unchanged to GUILayout, so page code
 * can drop the GUILayout prefix.
 */
using UnityEngine;

/// <summary>
/// One screen or mode of the game run by a daemon (target), with GUILayout shorthands for its pages.
/// </summary>
public class State<T> {
	public T target;

	public virtual void Enter() {}
	public virtual void Exit() {}
	public virtual void Update() {}
	public virtual void OnGUI() {}
	public virtual void EnterGUI() {}
	public virtual void OffGUI() {}

	protected void BeginVertical(string style, params GUILayoutOption[] options) { GUILayout.BeginVertical(style, options); }
	protected void BeginHorizontal(string style, params GUILayoutOption[] options) { GUILayout.BeginHorizontal(style, options); }
	protected void EndVertical() { GUILayout.EndVertical(); }
	protected void EndHorizontal() { GUILayout.EndHorizontal(); }
	/// <summary>
	/// The scroll view starts from scroller.position, but the position it returns is not written
	/// back to the scroller; store it there if scrolling done through the GUI should carry over to
	/// the next frame.
	/// </summary>
	protected Vector2 BeginScrollView(Scroller scroller, bool horizontal, bool vertical, params GUILayoutOption[] options) { return GUILayout.BeginScrollView(scroller.position, horizontal, vertical, options); }
	protected void EndScrollView() { GUILayout.EndScrollView(); }
	protected GUILayoutOption Height(float height) { return GUILayout.Height(height); }
	protected GUILayoutOption Width(float width) { return GUILayout.Width(width); }
	protected bool Button(string text, params GUILayoutOption[] options) { return GUILayout.Button(text, options); }
	protected void Label(string text, params GUILayoutOption[] options) { GUILayout.Label(text, options); }
	protected void Label(Texture2D image, params GUILayoutOption[] options) { GUILayout.Label(image, options); }
	protected void FlexibleSpace() { GUILayout.FlexibleSpace(); }
}
