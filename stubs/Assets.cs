// Stand-in for Unity's asset types: Texture, Texture2D, TextAsset, Material, Shader.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class TextAsset : Object {
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	public class Shader : Object {
		static readonly string[] builtIn = { "Standard", "Unlit/Color", "Unlit/Texture", "Sprites/Default", "UI/Default", "Hidden/Internal-Colored" };
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

		public static Shader Find(string name) {
			// Only the six listed names are found and any other name gives null, while Unity's
			// Shader.Find finds any shader included in the build.
			if (System.Array.IndexOf(builtIn, name) < 0) return null;
			if (!found.TryGetValue(name, out Shader s)) found[name] = s = new Shader { name = name };
			return s;
		}
		public static int PropertyToID(string name) {
			if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
			return id;
		}
	}

	public class Material : Object {
		public Shader shader;
		public Color color = Color.white;
		readonly Dictionary<int, float> floats = new Dictionary<int, float>();
		public Material(Shader shader) { this.shader = shader; name = shader?.name ?? string.Empty; }
		public Material(Material source) : this(source.shader) {
			name = source.name; color = source.color;
			floats = new Dictionary<int, float>(source.floats);
		}
		public void SetFloat(int id, float value) => floats[id] = value;
		public float GetFloat(int id) => floats.TryGetValue(id, out float v) ? v : 0;
	}
}
