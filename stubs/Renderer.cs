// Stand-in for Unity's Renderer (visibility and materials) and TextMesh.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		[System.NonSerialized] bool ownCopy;
		public Material material {
			get {
				if (!ownCopy) {
					sharedMaterial = sharedMaterial ? new Material(sharedMaterial) : new Material(Shader.Find("Standard"));
					ownCopy = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownCopy = true; }
		}
	}

	public class TextMesh : Component {
		public string text = string.Empty;
	}
}
