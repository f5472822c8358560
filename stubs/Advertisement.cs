// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements); not the real service.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	// An ad is always ready and is watched to the end at once.
	public static class Advertisement {
		public static bool IsReady() { return true; }
		public static void Show(ShowOptions options) {
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
