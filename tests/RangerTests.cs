/*
 * Sends the ranger out on level 7 with Super Ranger and Anti-Fire-Spam and checks what it spends,
 * sprays and earns. Deploying spends 10 valor, leaving 10, and the mission time is cut to 3 s so
 * RunWhile ends it quickly. After 0.5 s only the fire closest to the ranger has begun to drop.
 * Over the mission a Throw animation plays, and the pay falls between two fires' worth and one
 * less than all the fires.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RangerTests
{
	[Fact]
	public void TheRangerDeploysForValorSpraysTheClosestFireThrowsGrenadesAndReturnsToPlanning()
	{
		LevelPlay.Select();
		Player.upgrades["Super Ranger"].level = 1;
		Player.upgrades["Anti-Fire-Spam"].level = 1;
		LevelPlay.Enter(7);
		World.ClickImage();
		Assert.Equal(GameState.LevelPlanningRanger, Game.state);
		World.Click("DEPLOY\n(USES 10 VALOR)");
		Assert.Equal(GameState.LevelPlayingRanger, Game.state);
		Assert.Equal(10, Player.stats["valor"], 0);
		Assert.Equal(1, Player.stats["timesrangerdeployed"]);

		GameObject ranger = LevelPlay.Shown(GameState.LevelPlayingRanger);
		ranger.GetComponent<Ranger>().missionTime = 3;
		Animation body = ranger.GetComponentsInChildren<Animation>()[0];
		Combustable[] fires = Combustable.burning.OrderBy(c => Vector3.Distance(c.transform.position, ranger.transform.position)).ToArray();
		Host.Wait(0.5f);
		Assert.True(fires[0].fire < 1);
		Assert.All(fires.Skip(1), c => Assert.Equal(1, c.fire));

		LevelPlay.RunWhile(GameState.LevelPlayingRanger);
		Assert.Equal(GameState.LevelPlanningRanger, Game.state);
		Assert.Contains("Throw", body.played);
		Assert.InRange(Combustable.earnedCash, 2 * fires[0].cash, (fires.Length - 1) * fires[0].cash);
		Assert.True(World.Shows("EARNED:\n+ $" + Combustable.earnedCash));
	}
}
