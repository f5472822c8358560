/*
 * Walks the upgrade menus by simulated clicks: tuning pages, buying with and without enough cash,
 * paging the headquarters list, helicopter skins and the plane shop. ToHangar starts the game,
 * goes to the main menu and opens UPGRADES, so each test begins on MenuUpgrades. Cash, levels and
 * stats are read from the player's tables after the clicks. The plane test authenticates first so
 * that the purchase's achievement is recorded.
 */
using GooglePlayGames;
using System.Globalization;
using UnityEngine;
using Xunit;

public class HangarTests
{
	static void ToHangar()
	{
		World.Start();
		World.ToMenu();
		World.Click("UPGRADES");
		Assert.Equal(GameState.MenuUpgrades, Game.state);
	}

	[Fact]
	public void UpgradePagesSelectBuyScrollAndChangeTheStats()
	{
		// A decimal comma here must not change the upgrade data.
		CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
		ToHangar();
		World.Click("AIRCRAFT");
		World.Click("WATER CAPACITY");
		// Water Capacity starts at level 0 of 5 and costs 500. With too little cash, NEED MORE
		// CASH buys nothing.
		Assert.True(World.Shows("Water Capacity\nLv 0 / 5\nCost: $500"));
		World.Click("NEED MORE CASH");
		Assert.Equal(0, Player.upgrades["Water Capacity"].level);
		Player.stats["cash"] = 5600;
		Host.Frame();
		World.Click("BUY");
		Assert.Equal(1, Player.upgrades["Water Capacity"].level);
		Assert.Equal(5100, Player.stats["cash"]);
		// One level raises carrywater to 1100, and its 500 cost takes 5600 down to 5100.
		Assert.Equal(1100, Player.stats["carrywater"], 0.01);
		Assert.True(World.Shows("WATER CAPACITY\nLV 1 / 5"));
		World.Click("BACK");

		// Super Ranger takes 5100 down to 100 and has a single level. After the purchase its
		// button reads MAX LEVEL, and clicking that spends nothing.
		World.Click("SUPER RANGER");
		World.Click("BUY");
		Assert.Equal(1, Player.upgrades["Super Ranger"].level);
		Assert.True(World.Shows("MAX LEVEL"));
		World.Click("MAX LEVEL");
		Assert.Equal(100, Player.stats["cash"]);
		World.Click("BACK");

		World.Click("HEADQUARTERS");
		Assert.True(World.Shows("FUEL REGEN"));
		Assert.False(World.Shows("VALOR BOOST"));
		// Each \/ click scrolls the headquarters list one step. Three steps bring REPAIR SHOP and
		// VALOR BOOST into view, and one /\ step scrolls VALOR BOOST out again.
		for(int i = 0; i < 3; i++) World.Click("\\/");
		Assert.True(World.Shows("REPAIR SHOP"));
		Assert.True(World.Shows("VALOR BOOST"));
		World.Click("/\\");
		Assert.True(World.Shows("WATER REGEN"));
		Assert.False(World.Shows("VALOR BOOST"));
		World.Click("BACK");

		World.Click("HELICOPTER");
		Assert.True(World.Shows("FALCON CHEMS"));
		World.Click("SKIN #2");
		Assert.Equal(2, Player.stats["skin_heli"]);
		World.Click("BACK");
		World.Click("BACK");
		Assert.Equal(GameState.Menu, Game.state);
	}

	[Fact]
	public void PlanesAreBoughtSwitchedAndReskinned()
	{
		ToHangar();
		Social.Active.Authenticate(Social.Active.localUser, ok => { });
		World.Click("BUY PLANES");
		Assert.True(World.Shows("USING"));
		Assert.True(World.Shows("SCOOPER"));
		World.Click("NEXT PLANE");
		Assert.True(World.Shows("TANKER"));
		// The first BUY WITH CASH fails for lack of funds. With 20500 cash the tanker costs 20000,
		// becomes the active plane and sets carrywater to 2000.
		World.Click("BUY WITH CASH");
		Assert.False(Player.ownedPlanes[1]);
		Player.stats["cash"] = 20500;
		World.Click("BUY WITH CASH");
		Assert.True(Player.ownedPlanes[1]);
		Assert.Equal(100.0, PlayGamesPlatform.Instance.achievements["ACHIEVEMENT_ID_PLANE_1"]);
		Assert.Equal(1, Player.activePlaneIndex);
		Assert.Equal(500, Player.stats["cash"]);
		Assert.Equal(2000, Player.stats["carrywater"]);
		Assert.True(World.Shows("USING"));
		Assert.True(World.Shows("SKIN #4"));
		World.Click("SKIN #3");

		World.Click("NEXT PLANE");
		Player.stats["credits"] = 300;
		// The third plane costs 300 credits and starts on skin 0. Switching back to the tanker
		// restores skin 2, the one chosen as SKIN #3, so skins count from 0 and each plane keeps
		// its own.
		World.Click("BUY WITH CREDITS");
		Assert.True(Player.ownedPlanes[2]);
		Assert.Equal(0, Player.stats["credits"]);
		Assert.Equal(2, Player.activePlaneIndex);
		Assert.Equal(0, Player.stats["activeSkin"]);

		World.Click("< PREVIOUS");
		World.Click("SWITCH TO");
		Assert.Equal(1, Player.activePlaneIndex);
		Assert.Equal(2, Player.stats["activeSkin"]);

		// A hull of 100 puts the active plane under repairs. That hides SWITCH TO on the other
		// planes, so the active plane stays 1.
		Player.stats["hull"] = 100;
		Host.Frame();
		Assert.True(World.Shows("UNDER REPAIRS"));
		World.Click("NEXT PLANE");
		Assert.False(World.Shows("SWITCH TO"));
		Assert.Equal(1, Player.activePlaneIndex);
		World.Click("BACK");
		Assert.Equal(GameState.MenuUpgrades, Game.state);
	}
}
