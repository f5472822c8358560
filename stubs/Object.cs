// Stand-in for UnityEngine.Object: naming, destroyed-is-null, Destroy, Instantiate, Find, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum HideFlags { DontSave = 52 }

	public class Object {
		string objectName = string.Empty;
		public virtual string name { get => objectName; set => objectName = value; }
		public HideFlags hideFlags;
		internal bool destroyed;

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object x ? this == x : o == null && destroyed;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object o) => Destroy(o, 0);
		public static void Destroy(Object o, float t) { if (o) Host.destroys.Add((o, Time.time + t)); }

		public static void DontDestroyOnLoad(Object o) {
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g) g.transform.root.gameObject.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type t) {
			var found = new List<Object>();
			foreach (GameObject g in Host.objects.ToArray()) {
				if (!g.activeInHierarchy || !g.inScene) continue;
				if (t.IsInstanceOfType(g)) found.Add(g);
				found.AddRange(g.components.Where(c => t.IsInstanceOfType(c)));
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Instantiate((Object)original, position, rotation);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Clone(original, t => { t.position = position; t.rotation = rotation; });

		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static Object Clone(Object original, Action<Transform> place) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) {
				// An Object with no GameObject, such as a material, is copied here by a shallow
				// field-by-field clone, so its reference-typed fields stay shared with the
				// original; Unity copies such objects through its serializer.
				var copy = (Object)memberwise.Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, map);
			root.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			place?.Invoke(root.transform);
			Host.Wake(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map) {
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.activeSelf };
			map[src] = g;
			Transform st = src.transform, t = g.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			map[st] = t;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in st.children.ToArray()) {
				if (child.destroyed) continue;
				GameObject cg = CloneTree(child.gameObject, map);
				cg.transform.parentT = t;
				t.children.Add(cg.transform);
			}
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || (!engine && !Serialized(f))) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		internal static bool Serialized(FieldInfo f) =>
			!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

		static object CopyValue(object v, Dictionary<Object, Object> map) {
			switch (v) {
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object c) ? c : o;
				case Array a:
					var arr = (Array)a.Clone();
					for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(arr.GetValue(i), map), i);
					return arr;
				case IList l when v.GetType().IsGenericType:
					var list = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in l) list.Add(CopyValue(e, map));
					return list;
				case IDictionary d:
					var dict = (IDictionary)Activator.CreateInstance(v.GetType());
					foreach (DictionaryEntry e in d) dict[e.Key] = CopyValue(e.Value, map);
					return dict;
			}
			// A [Serializable] class value is cloned shallowly, so Object references inside it
			// still point into the original hierarchy, whereas Unity's copy remaps them to the
			// matching objects in the clone.
			return SerializableClass(v.GetType()) ? memberwise.Invoke(v, null) : v;
		}

		internal static bool SerializableClass(Type t) =>
			t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
			&& t != typeof(string) && !typeof(Delegate).IsAssignableFrom(t);
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
}
