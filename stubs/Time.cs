// Stand-in for Unity's Time: fixed 1/60 s frames advanced by Host.Frame.
namespace UnityEngine {
	public static class Time {
		public static float time => frameCount * deltaTime;
		public static float deltaTime => 1f / 60f;
		public static int frameCount { get; internal set; }
	}
}
