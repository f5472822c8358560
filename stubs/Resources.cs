// Stand-in for Unity's Resources: text files from the Resources folder as TextAssets, placeholders for art and prefabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Resources {
		internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
		static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string name) where T : Object => Load(name, typeof(T)) as T;
		public static Object Load(string name, Type type) {
			if (type == typeof(Object) || type == typeof(TextAsset)) {
				string file = Directory.Exists(Folder)
					? Directory.GetFiles(Folder, name + ".*").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name)
					: null;
				if (file != null) return new TextAsset(File.ReadAllText(file)) { name = name };
				if (type == typeof(TextAsset)) return null;
			}
			if (typeof(Component).IsAssignableFrom(type)) {
				GameObject prefab = Prefab(name);
				return type == typeof(Transform) ? prefab.transform : prefab.GetComponent(type);
			}
			// Any name yields an empty placeholder prefab (or, for other types, a new instance)
			// and never null, while Unity's Resources.Load returns null for a name with no asset.
			if (type == typeof(Object) || type == typeof(GameObject)) return Prefab(name);
			if (type == typeof(Texture)) type = typeof(Texture2D);
			if (!cache.TryGetValue((name, type), out Object asset) || !asset) {
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				cache[(name, type)] = asset;
			}
			return asset;
		}

		internal static GameObject Prefab(string name) {
			if (!cache.TryGetValue((name, typeof(GameObject)), out Object g) || !g)
				cache[(name, typeof(GameObject))] = g = new GameObject(name) { prefab = true };
			return (GameObject)g;
		}
	}
}
