/*
 * Calls the game's rule methods directly, without menus, to pin down leveling, capped stats,
 * credits, the state stack, level completion and upgrade costs. S is shorthand for the player's
 * stat table. Each test starts the world afresh and checks exact values, so the numbers here serve
 * as worked examples of the rules.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
	static Table S { get { return Player.stats; } }

	[Fact]
	public void PlayerLevelsOncePerExpGainAndCarriesTheRestOver()
	{
		World.Start();
		// AddExp levels up at most once per call. From level 1, 6600 exp spends 1300 and carries
		// 5300 over, even though that covers the 5200 for level 2. The level-up also leaves
		// credits at 12 and fuel at 110 from 0. A later AddExp(0) spends the 5200, leaving 100 and
		// a totalexp of 6600.
		Assert.Equal(1300f, Player.LevelingRequirement(1));
		Assert.Equal(5200f, Player.LevelingRequirement(2));
		S["fuel"] = 0;
		Player.AddExp(1300 + 5200 + 100);
		Assert.Equal(2f, S["level"]);
		Assert.Equal(5300f, S["exp"]);
		Assert.Equal(12f, S["credits"]);
		Assert.Equal(110f, S["fuel"]);
		Player.AddExp(0);
		Assert.Equal(3f, S["level"]);
		Assert.Equal(100f, S["exp"]);
		Assert.Equal(6600f, S["totalexp"]);
	}

	[Fact]
	public void CappedStatsClampAndRefillOverTime()
	{
		World.Start();
		// GiveStat clamps fuel to 0..100, while cash has no cap. From 0, TimeElapse(60) regains 2
		// fuel and 20 hull, and a long wait fills the hull to its 1000 cap.
		S["fuel"] = 50;
		Player.GiveStat("fuel", 80);
		Assert.Equal(100f, S["fuel"]);
		Player.GiveStat("fuel", -500);
		Assert.Equal(0f, S["fuel"]);
		Player.GiveStat("cash", 5000);
		Assert.Equal(5000f, S["cash"]);
		S["hull"] = 0;
		Player.TimeElapse(60);
		Assert.Equal(2f, S["fuel"], 3);
		Assert.Equal(20f, S["hull"], 3);
		Player.TimeElapse(100000);
		Assert.Equal(1000f, S["hull"]);
	}

	[Fact]
	public void CreditsDoNotConvertWhenShortAndBoughtOnesSurviveAReset()
	{
		World.Start();
		// Asking to convert 11 credits when 10 are held converts nothing. Bought credits stay
		// through ResetProgression, while cash goes to 0.
		Player.ConvertCredits(11);
		Assert.Equal(10f, S["credits"]);
		Player.AddCredits(50);
		Assert.Equal(60f, S["credits"]);
		Player.ResetProgression();
		Assert.Equal(60f, S["credits"]);
		Assert.Equal(0f, S["cash"]);
	}

	[Fact]
	public void StateStackPushesOncePopsOncePerFrameAndUnwinds()
	{
		World.Start();
		// Pushing the current state adds no entry, so the second Menu push is ignored. PopReturn
		// acts only while canPop is set, so the second pop in a row changes nothing.
		Game.PushSwitch(GameState.Menu);
		Game.PushSwitch(GameState.Menu);
		Game.PushSwitch(GameState.MenuUpgrades);
		Game.PushSwitch(GameState.MenuUpgradesTuning);
		Game.canPop = true;
		Game.PopReturn();
		Game.PopReturn();
		Assert.Equal(GameState.MenuUpgrades, Game.state);
		Game.PushSwitch(GameState.MenuUpgradesTuning);
		Game.canPop = true;
		// With a target on the stack, PopReturn unwinds to it and drops everything above it,
		// leaving only Title.
		Game.PopReturn(GameState.Menu);
		Assert.Equal(GameState.Menu, Game.state);
		Assert.Equal(new[] { GameState.Title }, Game.previousStates.ToArray());
		Game.canPop = true;
		// With a target not on the stack, PopReturn pushes the current state and switches to the
		// target. The three pops then return to Menu and Title, and the last finds nothing left
		// and stays on Title.
		Game.PopReturn(GameState.LevelPlanning);
		Assert.Equal(GameState.LevelPlanning, Game.state);
		Assert.Equal(new[] { GameState.Menu, GameState.Title }, Game.previousStates.ToArray());
		Game.canPop = true;
		Game.PopReturn();
		Game.canPop = true;
		Game.PopReturn();
		Game.canPop = true;
		Game.PopReturn();
		Assert.Equal(GameState.Title, Game.state);
	}

	[Fact]
	public void CompletingALevelUnlocksTheNextOnceFinishedWithinTheFreeCap()
	{
		World.Start();
		Game.activeLevel = Game.levels[1];
		Game.levelIndex = 1;
		// The first completion of index 1 does not unlock index 2, but the second does, with two
		// completions counted. Index 7 is likewise finished after two.
		Game.LevelCompleted();
		Assert.Equal(GameState.LevelCompleted, Game.state);
		Assert.False(Game.levels[2].unlocked);
		Game.LevelCompleted();
		Assert.True(Game.levels[2].unlocked);
		Assert.Equal(2f, S["completions"]);
		Game.activeLevel = Game.levels[7];
		Game.levelIndex = 7;
		Game.LevelCompleted();
		Game.LevelCompleted();
		Assert.True(Game.levels[7].finished);

		// With freeLevelCap at 3, index 2 is playable and index 3 is not until purchased is set.
		Game.freeLevelCap = 3;
		Assert.True(Game.CanPlayLevel(2));
		Assert.False(Game.CanPlayLevel(3));
		Game.purchased = true;
		Assert.True(Game.CanPlayLevel(3));
	}

	[Fact]
	public void LevelPaysEachCompletionAndTheFinishBonusOnce()
	{
		World.Start();
		// A completion normally pays 150 cash. The finishing second completion pays 250 and sets
		// finished and wasJustFinished, which the next completion clears. Progress rises 0.5 per
		// completion up to 1, and PreviousProgress trails by one completion.
		LevelData l = Game.levels[1];
		Assert.Equal(0f, l.PreviousProgress());
		l.OnCompleted();
		Assert.Equal(150f, S["cash"]);
		Assert.False(l.finished);
		Assert.Equal(0.5f, l.Progress());
		l.OnCompleted();
		Assert.Equal(150f + 250f, S["cash"]);
		Assert.True(l.finished && l.wasJustFinished);
		Assert.Equal(0.5f, l.PreviousProgress());
		l.OnCompleted();
		Assert.Equal(150f + 250f + 150f, S["cash"]);
		Assert.False(l.wasJustFinished);
		Assert.Equal(1f, l.Progress());
		Assert.Equal(400f, S["totalexp"]);
	}

	[Fact]
	public void UpgradeCostRampsAndLevelsStopAtTheMax()
	{
		World.Start();
		// With base 3, ramp 2 and add 1, levels 0, 1 and 2 cost 3, 10 and 101. Navigator costs
		// 6000 at level 2 and cannot go past level 3.
		Upgrade ramp = new Upgrade { baseCost = 3, rampCost = 2, addCost = 1 };
		Assert.Equal(3f, ramp.Cost(0));
		Assert.Equal(10f, ramp.Cost(1));
		Assert.Equal(101f, ramp.Cost(2));
		Upgrade nav = Player.upgrades["Navigator"];
		Assert.Equal(6000f, nav.Cost(2));
		nav.level = 2;
		Assert.True(nav.CanUpgrade());
		nav.level = 3;
		Assert.False(nav.CanUpgrade());
		// With a maxLevel of 0, level 50 can still be upgraded.
		ramp.maxLevel = 0;
		ramp.level = 50;
		Assert.True(ramp.CanUpgrade());
		// Load brings a saved level of 9 down to Navigator's max of 3 and writes 3 back to
		// PlayerPrefs.
		PlayerPrefs.SetInt(nav.Key() + "_level", 9);
		nav.Load();
		Assert.Equal(3, nav.level);
		Assert.Equal(3, PlayerPrefs.GetInt(nav.Key() + "_level"));
	}
}
