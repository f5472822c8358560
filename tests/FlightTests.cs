/*
 * Flies the plane through generated levels and checks what a run leaves behind: drops, banking,
 * fires put out, and the money, experience and screens that follow. RouteOver moves the first
 * route point over a chosen object. Deploy clicks DEPLOY and waits a frame so the flight starts.
 * Both assume LevelPlay has already entered a level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests
{
	static void RouteOver(Transform t)
	{
		// Only x and z come from the target, so Point0 keeps the height it was generated with.
		Transform p = GameObject.Find("Point0").transform;
		p.position = new Vector3(t.position.x, p.position.y, t.position.z);
	}

	static void Deploy()
	{
		World.Click("DEPLOY");
		Assert.Equal(GameState.LevelPlaying, Game.state);
		Host.Frame();
	}

	[Fact]
	public void ThePlaneFliesTheRouteDropsWaterSlurryAndChemicalsAndFiresHitPay()
	{
		LevelPlay.Select();
		// Stocks enough cash for the two upgrades that enable the slurry and chemical drops.
		Player.stats["cash"] = 8000;
		Player.PurchaseUpgrade("Slurry Slinging");
		Player.PurchaseUpgrade("Chemical Additives");
		LevelPlay.Enter(1, 7);
		int fires = Combustable.burning.Count;
		Combustable fire = Combustable.burning[0];
		RouteOver(fire.transform);
		Deploy();
		GameObject plane = LevelPlay.Shown(GameState.LevelPlaying);
		DumpsWhenButtonPressed dumps = plane.GetComponent<DumpsWhenButtonPressed>();
		Vector3 from = plane.transform.position;

		// UButton and AButton each release one load: slurry, then chemicals, leaving 5 and 2 in
		// stock.
		Host.Press("UButton");
		Host.Frame();
		Host.Press("AButton");
		Host.Frame();
		Assert.Equal(new[] { "Slurry", "Chemicals" }, dumps.drops.Select(d => d.name));
		Assert.Equal(5, Player.stats["slurry"], 0);
		Assert.Equal(2, Player.stats["chemicals"], 0);
		// Holding Drop releases water. The water stat falls below its cap, and the first drop has
		// fallen more than 2 units below the plane.
		Host.Hold("Drop", true);
		Host.Wait(0.2f);
		Assert.True(Player.stats["water"] < Player.caps["water"]);
		Assert.Equal("Water", dumps.drops.Last().name);
		Assert.True(dumps.drops[0].position.y < plane.transform.position.y - 2);
		Assert.True(Vector3.Distance(from, plane.transform.position) > 0.5f);

		// Runs for at most 3600 frames, or until the state leaves LevelPlaying, keeping the
		// largest absolute bank angle seen.
		float bank = 0;
		for(int i = 0; i < 3600 && Game.state == GameState.LevelPlaying; i++, Host.Frame()) bank = Mathf.Max(bank, Mathf.Abs(plane.GetComponent<PlaneAnimController>().bank));
		Assert.InRange(bank, 8f, 35f);
		Host.Hold("Drop", false);
		Assert.Equal(GameState.LevelPlanning, Game.state);
		Assert.False(fire.onFire);
		// The run should put out at least one fire but not all of them. Each doused fire pays its
		// cash and exp, and the cash balance is expected to equal the run's earnings.
		int doused = fires - Combustable.burning.Count;
		Assert.InRange(doused, 1, fires - 1);
		Assert.Equal(doused, Player.stats["firesquenched"]);
		Assert.Equal(doused * fire.cash, Combustable.earnedCash);
		Assert.Equal(doused * fire.exp, Player.stats["exp"]);
		Assert.Equal(Combustable.earnedCash, Player.stats["cash"]);
		Host.Frame();
		Assert.True(World.Shows("EARNED:\n+ $" + Combustable.earnedCash));
	}

	[Fact]
	public void HittingAnObstacleCountsTheDeathDamagesTheHullAndOffersTheRepair()
	{
		LevelPlay.Select();
		LevelPlay.Enter(7);
		// Level 7 with the default seed is expected to place a power pole first among the
		// KillsThePlane objects found.
		KillsThePlane pole = Object.FindObjectsOfType<KillsThePlane>()[0];
		Assert.Equal("PowerPole(Clone)", pole.name);
		RouteOver(pole.transform);
		Deploy();
		LevelPlay.RunWhile(GameState.LevelPlaying);
		Assert.Equal(GameState.LevelPlanning, Game.state);
		Assert.True(DiesWhenHit.dead);
		Assert.Equal(1, Player.stats["deaths"]);
		Assert.Equal(1, Player.stats["deathsToObstacle"]);
		// The crash counts one death to an obstacle and leaves the hull below 60 percent of its
		// cap.
		Assert.True(Player.stats["hull"] < Player.caps["hull"] * 0.6f);
		// After 2 s the prompt names the obstacle and offers a repair; Yes moves to the resupply
		// screen.
		Host.Wait(2);
		Assert.True(World.Shows("YOU CRASHED INTO A POWER POLE!\nPURCHASE A HULL REPAIR NOW?"));
		World.Click("Yes");
		Assert.Equal(GameState.LevelResupply, Game.state);
		Assert.True(World.Shows("REPAIR HULL"));
	}

	[Fact]
	public void TheLastFireOutCompletesTheLevelUnlocksTheNextAndLevelsUp()
	{
		LevelPlay.Select();
		World.Click("ENTER");
		Host.Frame();
		Assert.Equal(GameState.LevelPlanning, Game.state);
		// 1200 exp plus this run's rewards is meant to pass the 1300 that RulesTests gives for
		// reaching level 2.
		Player.stats["exp"] = 1200;
		RouteOver(Combustable.burning[0].transform);
		Deploy();
		Host.Hold("Drop", true);
		LevelPlay.RunWhile(GameState.LevelPlaying);
		Host.Hold("Drop", false);

		Assert.Equal(GameState.LevelCompleted, Game.state);
		// No Water collider may be left once the level completes, and none may reappear after the
		// locked click below.
		Assert.DoesNotContain(Object.FindObjectsOfType<Collider>(), c => c.name == "Water");
		Assert.Equal(50 + 100 + 100, Player.stats["cash"]);
		Assert.Equal(2, Player.stats["level"]);
		Assert.True(Game.levels[1].unlocked);
		Assert.True(World.Shows("BACK TO MENU"));
		Assert.True(World.Shows("CONTINUE"));
		// With the free cap at 1 the next level shows as locked, and its button keeps the
		// completed screen. Raising the cap to 999 lets NEXT LEVEL go on.
		Game.freeLevelCap = 1;
		Host.Frame();
		World.Click("LOCKED\nPURCHASE CREDITS");
		Assert.Equal(GameState.LevelCompleted, Game.state);
		Assert.DoesNotContain(Object.FindObjectsOfType<Collider>(), c => c.name == "Water");
		Game.freeLevelCap = 999;
		Host.Frame();
		World.Click("NEXT LEVEL");
		Assert.Equal(GameState.LevelPlanning, Game.state);
		// NEXT LEVEL starts a transition that puts the camera on LevelNode2 and ends within 3.5 s.
		// The level-up notice is not expected during the transition or after OKAY.
		Assert.True(Game.showLevelTransition);
		Assert.Equal(GameObject.Find("LevelNode2").transform.position, MovesCameraToSelectedLevel.main.transform.position);
		Assert.False(World.Shows("YOU LEVELED UP!"));
		Host.Wait(3.5f);
		Assert.False(Game.showLevelTransition);
		World.Click("OKAY");
		Assert.True(World.Shows("LEVEL 2:\nPine Ridge"));
		Assert.False(World.Shows("YOU LEVELED UP!"));
	}
}
