// Stand-in for Unity's GameObject: components, activity, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name, params Type[] types) {
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Host.objects.Add(this);
			foreach (Type t in types) AddComponent(t);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);
		internal bool inScene => !transform.root.gameObject.prefab && !destroyed;
		internal bool live => inScene && activeInHierarchy;

		public void SetActive(bool value) {
			if (active == value) return;
			MonoBehaviour[] wasLive = GetComponentsInChildren<MonoBehaviour>();
			active = value;
			// Activation only wakes pending Awake calls and sends no OnEnable, which Unity also
			// sends; deactivation sends OnDisable only to awoken, enabled behaviours.
			if (value) Host.Wake(this);
			else foreach (MonoBehaviour b in wasLive) if (b.enabled && b.awoken) Host.Call(b, "OnDisable");
		}

		internal Component Attach(Component c) {
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t) {
			Component c = Attach((Component)Activator.CreateInstance(t, true));
			for (Type ct = t; ct != typeof(MonoBehaviour) && ct != null; ct = ct.BaseType)
				foreach (FieldInfo f in ct.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					Type ft = f.FieldType;
					if (Serialized(f) && SerializableClass(ft) && !ft.IsArray && !ft.IsGenericType
						&& ft.GetConstructor(Type.EmptyTypes) != null && f.GetValue(c) == null)
						f.SetValue(c, Activator.CreateInstance(ft));
				}
			// Outside a frame, or while a scene is built, Host.Wake queues Awake instead of
			// running it before returning, as Unity's AddComponent does.
			if (live) Host.Wake(c);
			return c;
		}

		public Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			var found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}
		void Collect<T>(List<T> found, bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children) child.gameObject.Collect(found, includeInactive);
		}

		public void SendMessage(string method, SendMessageOptions options) {
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) received |= Host.Call(c, method);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		public static GameObject Find(string path) {
			string[] parts = path.TrimStart('/').Split('/');
			foreach (GameObject g in Host.objects.ToArray()) {
				if (!g.live || g.name != parts[^1]) continue;
				Transform t = g.transform;
				int i = parts.Length - 2;
				for (; i >= 0 && t.parentT != null && t.parentT.name == parts[i]; i--) t = t.parentT;
				if (i < 0 && (!path.StartsWith("/") || t.parentT == null)) return g;
			}
			return null;
		}
	}
}
