// Stand-in for Unity's Application (scene loading at the end of the frame, Quit recorded), RuntimePlatform and SystemInfo.
namespace UnityEngine {
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string identifier => "com.Company.ProductName";
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static bool quitCalled { get; internal set; }
		public static void LoadLevel(string name) => Host.pendingLoad = name;
		public static void Quit() => quitCalled = true;
	}

	public static class SystemInfo {
		public static string deviceModel = "PC";
	}
}
