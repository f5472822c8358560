// Stand-in for Unity's Social API (UnityEngine.SocialPlatforms); not the real service.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void Authenticate(ILocalUser user, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	public class LocalUser : ILocalUser {
		public bool authenticated { get; set; }
	}

	// The platform before any sign-in service is activated: nobody can sign in, nothing is sent.
	public class Local : ISocialPlatform {
		LocalUser user = new LocalUser();
		public ILocalUser localUser { get { return user; } }
		/// <summary>
		/// Always refuses here; Unity's Local platform marks the local user authenticated and
		/// reports success.
		/// </summary>
		public void Authenticate(ILocalUser user, Action<bool> callback) { callback?.Invoke(false); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback?.Invoke(false); }
		public void ReportScore(long score, string board, Action<bool> callback) { callback?.Invoke(false); }
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}
}

namespace UnityEngine {
	public static class Social {
		public static ISocialPlatform Active = new Local();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}
	}
}
