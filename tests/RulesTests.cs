using System;
using UnityEngine;
using Xunit;

public class RulesTests
{
	static Table S { get { return Player.stats; } }

	[Fact]
	public void PlayerLevelsOncePerExpGainAndCarriesTheRestOver()
	{
		World.Start();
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
	public void SuppliesAreCheckedPricedAndPaidInTheirCurrency()
	{
		World.Start();
		S["fuel"] = 80;
		Assert.Equal(1, Player.CanPurchaseSupplies("20 fuel"));
		S["fuel"] = 81;
		Assert.Equal(0, Player.CanPurchaseSupplies("20 fuel"));
		S["fuel"] = 80;
		S["credits"] = 5;
		Assert.Equal(-1, Player.CanPurchaseSupplies("20 fuel"));
		Assert.Equal("10cr", Player.GetPriceString("20 fuel"));
		Assert.Equal("0.5cr", Player.GetPriceString("fuel"));
		Assert.Equal("$500", Player.GetPriceString("100 water"));

		Player.PurchaseSupplies("20 fuel");
		Assert.Equal("Not enough credits", DaemonLevelResupply.message);
		Assert.Equal(80f, S["fuel"]);
		S["credits"] = 10;
		Player.PurchaseSupplies("20 fuel");
		Assert.Equal(100f, S["fuel"]);
		Assert.Equal(0f, S["credits"]);

		S["water"] = 1000;
		S["cash"] = 600;
		Player.PurchaseSupplies("100 water");
		Assert.Equal(1100f, S["water"]);
		Assert.Equal(100f, S["cash"]);
		Player.PurchaseSupplies("100 water");
		Assert.Equal("Not enough cash", DaemonLevelResupply.message);
		Assert.Equal(1100f, S["water"]);

		S["hull"] = 100;
		S["credits"] = 15;
		Assert.Equal("10cr", Player.GetPriceString("hull"));
		Player.PurchaseSupplies("1 hull");
		Assert.Equal(1000f, S["hull"]);
		Assert.Equal(5f, S["credits"]);
	}

	[Fact]
	public void UpgradesChargeTheirLevelsPriceAndChangeTheStats()
	{
		World.Start();
		S["cash"] = 1300;
		Player.PurchaseUpgrade("Water Capacity");
		Assert.Equal(800f, S["cash"]);
		Assert.Equal(1100f, S["carrywater"], 2);
		Assert.False(Player.CanPurchaseUpgrade("Water Capacity"));
		Player.PurchaseUpgrade("Water Capacity");
		Assert.Equal(1, Player.upgrades["Water Capacity"].level);
		S["cash"] = 5000;
		Player.PurchaseUpgrade("Slurry Slinging");
		Assert.Equal(6f, S["slurry"]);
		Player.upgrades["Fuel Tank"].level = 2;
		Player.upgrades["Navigator"].level = 3;
		Player.CalcStats();
		Assert.Equal(140f, Player.caps["fuel"]);
		Assert.Equal(5f, S["navpoints"]);
		Assert.True(Player.IsUpgradeMaxed("Navigator"));
		S["cash"] = 1e6f;
		Player.PurchaseUpgrade("Navigator");
		Assert.Equal(1e6f, S["cash"]);
	}

	[Fact]
	public void PlanesAreBoughtOnceAndEquippingKeepsTheHullFraction()
	{
		World.Start();
		S["cash"] = 20000;
		Assert.True(Player.PurchasePlane(1, true));
		Assert.Equal(0f, S["cash"]);
		Assert.False(Player.PurchasePlane(1, true));
		Assert.False(Player.PurchasePlane(2, false));
		Assert.False(Player.ownedPlanes[2]);
		Assert.Equal(10f, S["credits"]);
		S["hull"] = 500;
		Player.Equip(1);
		Assert.Equal(750f, S["hull"]);
		Assert.Equal(1500f, Player.caps["hull"]);
		Assert.Equal(2000f, S["carrywater"]);
	}

	[Fact]
	public void CreditsConvertToCashAndBoughtOnesSurviveAReset()
	{
		World.Start();
		Player.ConvertCredits(3);
		Assert.Equal(7f, S["credits"]);
		Assert.Equal(6000f, S["cash"]);
		Player.ConvertCredits(8);
		Assert.Equal(7f, S["credits"]);
		Player.AddCredits(50);
		Assert.Equal(57f, S["credits"]);
		Player.ResetProgression();
		Assert.Equal(60f, S["credits"]);
		Assert.Equal(0f, S["cash"]);
	}

	[Fact]
	public void StateStackPushesOncePopsOncePerFrameAndUnwinds()
	{
		World.Start();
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
		Game.PopReturn(GameState.Menu);
		Assert.Equal(GameState.Menu, Game.state);
		Assert.Equal(new[] { GameState.Title }, Game.previousStates.ToArray());
		Game.canPop = true;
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

		Game.freeLevelCap = 3;
		Assert.True(Game.CanPlayLevel(2));
		Assert.False(Game.CanPlayLevel(3));
		Game.purchased = true;
		Assert.True(Game.CanPlayLevel(3));
	}

	[Fact]
	public void AdsWaitAnHourAndProgressSurvivesARestart()
	{
		World.Start();
		Assert.True(Game.CanClickAd());
		Game.AdClicked();
		Assert.False(Game.CanClickAd());
		Game.lastAdClick = DateTime.Now.AddMinutes(-61);
		Assert.True(Game.CanClickAd());

		Game.AdClicked();
		S["cash"] = 1234;
		Player.upgrades["Navigator"].level = 2;
		Player.ownedPlanes[2] = true;
		Player.Equip(2);
		Game.levels[1].completions = 2;
		Game.levels[1].finished = Game.levels[2].unlocked = true;
		Game.purchased = true;
		Game.Save();
		World.Restart();
		Assert.False(Game.CanClickAd());
		Assert.Equal(1234f, S["cash"]);
		Assert.Equal(2, Player.upgrades["Navigator"].level);
		Assert.Equal(4f, S["navpoints"]);
		Assert.Equal(2, Player.activePlaneIndex);
		Assert.True(Player.ownedPlanes[2]);
		Assert.Equal(2, Game.levels[1].completions);
		Assert.True(Game.levels[1].finished && Game.levels[2].unlocked && Game.purchased);
		Assert.False(Game.levels[3].unlocked);
	}

	[Fact]
	public void LevelPaysEachCompletionAndTheFinishBonusOnce()
	{
		World.Start();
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
		ramp.maxLevel = 0;
		ramp.level = 50;
		Assert.True(ramp.CanUpgrade());
		PlayerPrefs.SetInt(nav.Key() + "_level", 9);
		nav.Load();
		Assert.Equal(3, nav.level);
		Assert.Equal(3, PlayerPrefs.GetInt(nav.Key() + "_level"));
	}
}
