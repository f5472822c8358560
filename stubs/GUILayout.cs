// Stand-in for Unity's GUILayout: stacks controls top to bottom (side by side in horizontal groups) from the top-left.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class GUILayoutOption {
		internal readonly string kind;
		internal readonly float value;
		internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
	}

	public static class GUILayout {
		class Group {
			public bool horizontal, scroll;
			public float x, y, w = float.NaN, h = float.NaN, cursor, extent;
			public int scrollIndex;
			public Rect savedClip, view;
			public readonly List<GUIRecord> recs = new List<GUIRecord>();
			public readonly List<int> flex = new List<int>();
		}
		static readonly Stack<Group> groups = new Stack<Group>();
		static List<GUIRecord> placed = new List<GUIRecord>();
		static List<Rect> lastPlaced = new List<Rect>();
		// How far each scroll view of the pass can scroll, in drawing order.
		static List<Vector2> scrollRoom = new List<Vector2>(), lastScrollRoom = new List<Vector2>();

		internal static void BeginScript() {
			groups.Clear();
			groups.Push(new Group { w = Screen.width, h = Screen.height });
		}
		internal static void EndPass() {
			lastPlaced = placed.Select(r => r.rect).ToList();
			placed = new List<GUIRecord>();
			lastScrollRoom = scrollRoom;
			scrollRoom = new List<Vector2>();
		}

		public static GUILayoutOption Width(float v) => new GUILayoutOption("Width", v);
		public static GUILayoutOption Height(float v) => new GUILayoutOption("Height", v);
		static float Opt(GUILayoutOption[] options, string kind, float otherwise) =>
			options?.LastOrDefault(o => o.kind == kind)?.value ?? otherwise;

		static Group Top => groups.Peek();
		static Rect Place(float w, float h) {
			Group p = Top;
			var r = p.horizontal ? new Rect(p.x + p.cursor, p.y, w, h) : new Rect(p.x, p.y + p.cursor, w, h);
			p.cursor += p.horizontal ? w : h;
			p.extent = Mathf.Max(p.extent, p.horizontal ? h : w);
			return r;
		}

		static void Begin(bool horizontal, GUILayoutOption[] options, bool scroll = false, Vector2 offset = default) {
			Group p = Top;
			float w = Opt(options, "Width", p.horizontal ? float.NaN : p.w), h = Opt(options, "Height", float.NaN);
			var g = new Group {
				horizontal = horizontal, scroll = scroll, w = w, h = h,
				x = p.horizontal ? p.x + p.cursor : p.x, y = p.horizontal ? p.y : p.y + p.cursor
			};
			if (scroll) {
				g.savedClip = GUI.clip;
				g.view = new Rect(g.x, g.y, float.IsNaN(w) ? Screen.width : w, float.IsNaN(h) ? Screen.height : h);
				GUI.clip = Intersect(GUI.clip, g.view);
				g.x -= offset.x;
				g.y -= offset.y;
			}
			groups.Push(g);
		}

		static void End() {
			Group g = groups.Pop();
			float room = (g.horizontal ? g.w : g.h) - g.cursor;
			if (room > 0)
				foreach (int from in g.flex)
					for (int i = from; i < g.recs.Count; i++) {
						if (g.horizontal) g.recs[i].rect.x += room / g.flex.Count;
						else g.recs[i].rect.y += room / g.flex.Count;
					}
			float w = float.IsNaN(g.w) ? (g.horizontal ? g.cursor : g.extent) : g.w;
			float h = float.IsNaN(g.h) ? (g.horizontal ? g.extent : g.cursor) : g.h;
			if (g.scroll) {
				GUI.clip = g.savedClip;
				scrollRoom[g.scrollIndex] = new Vector2(Mathf.Max(0, g.extent - g.view.width), Mathf.Max(0, g.cursor - g.view.height));
			}
			Place(w, h);
			Top.recs.AddRange(g.recs);
		}

		static Rect Intersect(Rect a, Rect b) =>
			Rect.MinMaxRect(Mathf.Max(a.xMin, b.xMin), Mathf.Max(a.yMin, b.yMin), Mathf.Min(a.xMax, b.xMax), Mathf.Min(a.yMax, b.yMax));

		/// <summary>
		/// The style argument of both group calls is ignored here, while Unity draws its background
		/// and applies its padding.
		/// </summary>
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) => Begin(false, options);
		public static void EndVertical() => End();
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) => Begin(true, options);
		public static void EndHorizontal() => End();
		/// <summary>
		/// Both alwaysShow flags are ignored, and no scrollbars are drawn or take space, unlike
		/// Unity.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 position, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) {
			// Clamped to the content, as Unity does, by how far this view could scroll in the last pass.
			int i = scrollRoom.Count;
			if (i < lastScrollRoom.Count) position = new Vector2(Mathf.Clamp(position.x, 0, lastScrollRoom[i].x), Mathf.Clamp(position.y, 0, lastScrollRoom[i].y));
			scrollRoom.Add(Vector2.zero);
			Begin(false, options, true, position);
			Top.scrollIndex = i;
			return position;
		}
		public static void EndScrollView() => End();

		public static void FlexibleSpace() => Top.flex.Add(Top.recs.Count);

		static GUIRecord Control(string kind, GUIContent content, GUIStyle style, GUILayoutOption[] options) {
			Group p = Top;
			Vector2 natural = style.CalcSize(content);
			float w = Opt(options, "Width", p.horizontal || float.IsNaN(p.w) ? natural.x : p.w);
			float h = Opt(options, "Height", natural.y);
			GUIRecord r = GUI.Record(kind, Place(w, h), content);
			p.recs.Add(r);
			placed.Add(r);
			return r;
		}
		// A click is tested against where this control ended up in the last pass when it had the same size there.
		static bool Take(GUIRecord r, bool whileHeld) {
			int i = placed.Count - 1;
			Rect at = i < lastPlaced.Count && lastPlaced[i].size == r.rect.size ? lastPlaced[i] : r.rect;
			return GUI.Take(at, whileHeld);
		}

		/// <summary>
		/// As with GUI.Button here, this is true on the press frame, not on release as in Unity.
		/// </summary>
		public static bool Button(string text, params GUILayoutOption[] options) =>
			Take(Control("Button", new GUIContent(text), GUI.skin.button, options), false);

		public static void Label(string text, params GUILayoutOption[] options) => Label(new GUIContent(text), GUI.skin.label, options);
		public static void Label(Texture image, params GUILayoutOption[] options) => Label(new GUIContent(image), GUI.skin.label, options);
		public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => Control("Label", content, style, options);
	}
}
