// Stand-in for the Google Play Games sign-in service; not the real service.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static bool refuseSignIn;
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public LocalUser user = new LocalUser();
		public Dictionary<string, double> achievements = new Dictionary<string, double>();
		public Dictionary<string, long> scores = new Dictionary<string, long>();
		public int achievementsUIShown, leaderboardUIShown;

		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void Authenticate(ILocalUser localUser, Action<bool> callback) {
			// Sign-in reaches no service and succeeds at once unless refuseSignIn is set, with the
			// callback run synchronously; the real platform signs in through Google's service and
			// answers later.
			user.authenticated = !refuseSignIn;
			callback?.Invoke(user.authenticated);
		}
		public void SignOut() => user.authenticated = false;
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if(user.authenticated) achievements[achievementID] = progress;
			callback?.Invoke(user.authenticated);
		}
		public void ReportScore(long score, string board, Action<bool> callback) {
			if(user.authenticated) scores[board] = score;
			callback?.Invoke(user.authenticated);
		}
		public void ShowAchievementsUI() {
			if(user.authenticated) achievementsUIShown++;
		}
		public void ShowLeaderboardUI() {
			if(user.authenticated) leaderboardUIShown++;
		}
	}
}
