/*
 * Drives a plane purchase, the menu's PLAY click and a cash gain through an authenticated Play
 * Games session, then reads the platform's achievement and score tables.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class AchievementTests
{
	[Fact]
	public void EventsEarnAchievementsOnceTheMenuResendsThemAndScoresAreInflated()
	{
		World.Start();
		Social.Active.Authenticate(Social.Active.localUser, ok => { });
		PlayGamesPlatform p = PlayGamesPlatform.Instance;
		Player.stats["cash"] = 20000;
		Player.PurchasePlane(1, true);
		Assert.Equal(100.0, p.achievements["ACHIEVEMENT_ID_PLANE_1"]);
		Assert.False(p.achievements.ContainsKey("ACHIEVEMENT_ID_PLANE_2"));

		p.achievements.Clear();
		Player.PurchasePlane(2, false);
		Assert.Empty(p.achievements);

		World.Click("PLAY");
		Assert.Equal(new[] { "ACHIEVEMENT_ID_PLANE_1" }, p.achievements.Keys);

		// Adding 2.5 cash is expected to post 2500000 to the total-cash board, so the posted score
		// is not the raw amount.
		Player.AddCash(2.5f);
		Assert.Equal(2500000L, p.scores["LEADERBOARD_ID_TOTALCASH"]);
	}
}
