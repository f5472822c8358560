// Stand-in for the Post Processing Stack's GraphicsUtils; not the real package.
namespace UnityEngine.PostProcessing {
	public static class GraphicsUtils {
		public static void Destroy(Object obj) {
			if(obj != null) Object.Destroy(obj);
		}
	}
}
