// Stand-in for the Unity player loop: the host's hooks (scenes, frames, input, prefabs, GUI record) and the life cycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static string pendingLoad;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool deferAwake = true;

		public static void RegisterScene(string name, Action build) => scenes[name] = build;
		public static void LoadScene(string name) {
			if (!scenes.TryGetValue(name, out Action build)) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered");
				return;
			}
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parentT == null && g.inScene && !g.kept) DestroyNow(g);
			Application.loadedLevelName = name;
			bool was = deferAwake;
			deferAwake = true;
			try { build(); } finally { deferAwake = was; }
			FlushAwake();
			FlushDestroys();
		}

		public static void Reset() {
			foreach (GameObject g in objects.ToArray()) if (g.transform.parentT == null) DestroyNow(g);
			objects.Clear(); destroys.Clear(); pendingAwake.Clear();
			pendingLoad = null;
			Resources.cache.Clear();
			Physics.contacts.Clear();
			Input.Reset();
			GUI.Reset();
			Time.frameCount = 0;
			Application.quitCalled = false;
			AudioSource.played.Clear();
		}

		public static void Frame() {
			Time.frameCount++;
			Input.BeginFrame();
			deferAwake = false;
			try {
				FlushAwake();
				FlushDestroys();
				foreach (MonoBehaviour b in Behaviours())
					if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
				Each("Update");
				Each("LateUpdate");
				// Physics steps after LateUpdate here and no FixedUpdate is sent, while Unity runs
				// its fixed-step physics before Update.
				Physics.Step();
				GUI.BeginPass();
				// OnGUI runs once per frame here, ordered by guiDepth, where Unity calls it once
				// for each GUI event, such as layout, repaint and input, often several times a
				// frame.
				foreach (MonoBehaviour b in Behaviours().Where(b => b.started).OrderBy(b => b.guiDepth).ToArray())
					if (Runs(b)) {
						GUI.BeginScript();
						if (Call(b, "OnGUI")) b.guiDepth = GUI.depth;
					}
				GUI.EndPass();
				FlushDestroys();
				if (pendingLoad != null) {
					string scene = pendingLoad;
					pendingLoad = null;
					LoadScene(scene);
				}
			} finally {
				deferAwake = true;
				Input.EndFrame();
			}
		}

		public static void Wait(float seconds) {
			float end = Time.time + seconds;
			while (Time.time < end - 1e-4f) Frame();
		}

		public static void Click(float x, float y) => Input.Click(x, y);
		public static void Press(string button) => Input.Press(button);
		public static void Hold(string button, bool held) => Input.buttons[button] = held;
		public static void SetAxis(string axis, float value) => Input.axes[axis] = value;
		public static void SetKey(KeyCode key, bool held) => Input.keys[key] = held;
		public static void SetMouse(float x, float y, bool held) => Input.SetMouse(x, y, held);
		public static void SetTouches(params Touch[] touches) => Input.touches = touches;
		// A finger down at the first point, moved to the second over the seconds, then lifted (GUI pixels from the top left).
		public static void Drag(float x1, float y1, float x2, float y2, float seconds) {
			Vector2 from = new Vector2(x1, Screen.height - y1), to = new Vector2(x2, Screen.height - y2), at = from;
			int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / Time.deltaTime));
			SetTouches(new Touch { position = from, phase = TouchPhase.Began });
			Frame();
			for (int i = 1; i <= frames; i++) {
				Vector2 next = Vector2.Lerp(from, to, (float)i / frames);
				SetTouches(new Touch { position = next, deltaPosition = next - at, phase = next == at ? TouchPhase.Stationary : TouchPhase.Moved });
				at = next;
				Frame();
			}
			SetTouches(new Touch { position = to, phase = TouchPhase.Ended });
			Frame();
			SetTouches();
		}

		// What Unity does when the application quits: OnApplicationQuit on the live behaviours, then PlayerPrefs written.
		public static void Quit() {
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		public static GameObject Prefab(string name) => Resources.Prefab(name);

		public static List<GUIRecord> Controls => GUI.record;
		public static GUIRecord Find(string textStart) =>
			Controls.FirstOrDefault(c => c.text != null && c.text.StartsWith(textStart, StringComparison.Ordinal));
		public static bool ClickControl(string textStart) {
			GUIRecord r = Find(textStart);
			if (r == null) return false;
			// The middle of the part that is on screen.
			Rect v = Rect.MinMaxRect(Mathf.Max(r.rect.xMin, 0), Mathf.Max(r.rect.yMin, 0), Mathf.Min(r.rect.xMax, Screen.width), Mathf.Min(r.rect.yMax, Screen.height));
			Click(v.center.x, v.center.y);
			Frame();
			return true;
		}

		static bool Runs(Behaviour b) => b.enabled && !b.destroyed && b.go.live;
		static MonoBehaviour[] Behaviours() =>
			objects.Where(g => g.live).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		static void Each(string method) {
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, method);
		}

		internal static void Wake(GameObject g) {
			if (!g.live) return;
			foreach (Component c in g.components.ToArray()) Wake(c);
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}
		internal static void Wake(Component c) {
			if (c.awoken) return;
			if (deferAwake) {
				if (!pendingAwake.Contains(c)) pendingAwake.Add(c);
				return;
			}
			c.awoken = true;
			// Only Awake is sent; OnEnable, which Unity sends right after Awake to enabled
			// behaviours, is never sent here.
			Call(c, "Awake");
		}
		static void FlushAwake() {
			while (pendingAwake.Count > 0) {
				Component c = pendingAwake[0];
				pendingAwake.RemoveAt(0);
				if (!c.awoken && !c.destroyed && c.go.live) { c.awoken = true; Call(c, "Awake"); }
			}
		}

		static void FlushDestroys() {
			foreach (var d in destroys.ToArray())
				if (d.time <= Time.time + 1e-4f) { destroys.Remove(d); DestroyNow(d.obj); }
		}

		internal static bool Call(Component c, string name, object arg = null) {
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return false;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		/// <summary>
		/// Neither OnDisable nor OnDestroy is sent here, while Unity sends both to the behaviours
		/// it destroys.
		/// </summary>
		internal static void DestroyNow(Object o) {
			if (!o) return;
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				g.transform.parentT?.children.Remove(g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			} else if (o is Transform) {
				Debug.LogError("Destroying the Transform component is not allowed.");
				return;
			} else if (o is Component c) {
				c.go.components.Remove(c);
			}
			o.destroyed = true;
		}
	}
}
