// Stand-in for Unity's Camera: a plain perspective projection from the camera's transform (aspect 1280/720).
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public float aspect => (float)Screen.width / Screen.height;

		public static Camera main {
			get {
				Camera[] cams = FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
				// Unity requires the MainCamera tag or gives null; here names also match, else any
				// enabled camera.
				return cams.FirstOrDefault(c => c.tag == "MainCamera" || c.name == "MainCamera" || c.name == "Main Camera") ?? cams.FirstOrDefault();
			}
		}

		float Tan => Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float d = v.z != 0 ? v.z : 1e-6f;
			return new Vector3(0.5f + v.x / (d * Tan * aspect) * 0.5f, 0.5f + v.y / (d * Tan) * 0.5f, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}
}
