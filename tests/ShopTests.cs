/*
 * Drives the resupply shop, the rewarded ad and the credit store through the clicks a player
 * makes, checking Player.stats after each step. Buy clicks an item, confirms with Yes, expects the
 * purchase message and dismisses it, and passes the drawn controls so a missing message prints the
 * screen.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
	static void Buy(string item, string message)
	{
		World.Click(item);
		World.Click("Yes");
		Assert.True(World.Shows(message), World.Screen());
		World.Click("OKAY");
	}

	[Fact]
	public void ResupplyBuysWithCreditsOrCashWhenNeededAndAffordable()
	{
		LevelPlay.Select();
		World.Click("ENTER");
		World.Click("RESUPPLY");
		Assert.Equal(GameState.LevelResupply, Game.state);
		World.Click("10 FUEL");
		// Before any stat is lowered, fuel is refused as not needed yet.
		Assert.True(World.Shows("YOU DON'T NEED THAT YET"));
		World.Click("OKAY");

		Player.stats["fuel"] = 50;
		Player.stats["water"] = 1000;
		Player.stats["hull"] = 10;
		// Fuel is paid in credits, leaving 5; those and the cash on hand then cover neither hull
		// repair nor 100 water.
		Buy("10 FUEL", "Purchased 10 FUEL");
		Assert.Equal(5, Player.stats["credits"]);
		Assert.InRange(Player.stats["fuel"], 60, 60.1);
		World.Click("HULL REPAIRED");
		Assert.True(World.Shows("YOU DON'T HAVE ENOUGH"));
		World.Click("OKAY");
		World.Click("100 WATER");
		Assert.True(World.Shows("YOU DON'T HAVE ENOUGH"));
		World.Click("OKAY");

		Player.stats["cash"] = 600;
		Player.stats["credits"] = 12;
		// Water is paid in cash, 600 dropping to 100, while credits stay 12.
		Buy("100 WATER", "Purchased 100 WATER");
		Assert.Equal(100, Player.stats["cash"]);
		Assert.InRange(Player.stats["water"], 1100, 1102);
		World.Click("HULL REPAIRED");
		// Declining the confirmation charges nothing; the repair then costs 10 credits (12 to 2)
		// and fills hull to its cap.
		World.Click("No");
		Assert.Equal(12, Player.stats["credits"]);
		Buy("HULL REPAIRED", "Purchased HULL REPAIRED");
		Assert.Equal(2, Player.stats["credits"]);
		Assert.Equal(Player.caps["hull"], Player.stats["hull"]);
		World.Click("BACK");
		Assert.Equal(GameState.LevelPlanning, Game.state);
	}

	[Fact]
	public void AFinishedAdPaysCreditsThenMakesTheWait()
	{
		World.Start();
		World.ToMenu();
		World.Click("GET CREDITS");
		World.Click("ALRIGHT!");
		// A finished ad pays 25 credits over a fresh save's 10 and starts a one-hour wait whose
		// label reads 1:00:00 or just under it.
		Assert.Equal(35, Player.stats["credits"]);
		Assert.True(World.Shows("REWARD WAIT TIME: 59:5") || World.Shows("REWARD WAIT TIME: 1:00:00"), World.Screen());
		// Clicking during the wait pays nothing, and after a restart ads are still blocked, so the
		// wait is kept in the save.
		World.Click("REWARD WAIT TIME");
		Assert.Equal(35, Player.stats["credits"]);

		World.Restart();
		Assert.Equal(35, Player.stats["credits"]);
		Assert.False(Game.CanClickAd());
	}

	[Fact]
	public void CreditPurchasesReachTheStoreAndCreditsExchangeForCash()
	{
		World.Start();
		World.ToMenu();
		World.Click("GET CREDITS");
		World.Click("PURCHASE");
		Assert.Equal(GameState.MenuIAP, Game.state);
		World.Click("100 CREDITS");
		World.Click("1000 CREDITS");
		// Both store purchases are declined and recorded in StoreController.declined, so credits
		// stay 10.
		Assert.Equal(new[] { "sbsf_100credits", "sbsf_1000credits" }, StoreController.declined);
		Assert.Equal(10, Player.stats["credits"]);

		World.Click("Exchange 100cr");
		World.Click("Exchange 10cr");
		// The two exchanges use all 10 credits and leave cash at 20000; BACK then returns to the
		// ad state rather than the main menu.
		Assert.Equal(0, Player.stats["credits"]);
		Assert.Equal(20000, Player.stats["cash"]);
		World.Click("BACK");
		Assert.Equal(GameState.MenuAd, Game.state);
	}
}
