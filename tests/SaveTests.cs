/*
 * Checks what outlives a restart of the game: settings, bought credits and progress, and how time
 * away refills stats. Slide clicks at a fraction of the width of the nth slider drawn, then waits
 * two frames for the value to apply. World.Start(true) starts from what was saved, so the values
 * read afterwards come from storage.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
	static void Slide(int index, float fraction)
	{
		Rect r = Host.Controls.Where(c => c.kind == "Slider").ElementAt(index).rect;
		Host.Click(r.x + r.width * fraction, r.center.y);
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void SettingsAreKeptAndRestartResetsProgressButNotBoughtCredits()
	{
		World.Start();
		World.ToMenu();
		Player.AddCredits(100);
		Player.stats["cash"] = 5000;
		Player.upgrades["Navigator"].level = 2;
		Game.levels[1].unlocked = true;
		Game.Save();
		World.Click("SETTINGS");
		Slide(0, 0.25f);
		Slide(1, 0.5f);
		World.Click("SHADOWS");
		World.Click("CREDITS");
		Assert.Equal(GameState.MenuCredits, Game.state);
		World.Click("BACK");
		// LOG OUT appears only after the image button is clicked. Logging out signs the user out
		// and stores 0 under GPG_LoggedIn.
		Assert.False(World.Shows("LOG OUT"));
		World.ClickImage();
		World.Click("LOG OUT");
		Assert.False(Social.Active.localUser.authenticated || World.Shows("LOG OUT"));
		Assert.Equal(0, PlayerPrefs.GetInt("GPG_LoggedIn"));
		// RESTART asks for confirmation. No keeps the 5000 cash, and Yes resets progress and
		// returns to Menu.
		World.Click("RESTART");
		Assert.True(World.Shows("REALLY RESTART?"));
		World.Click("No");
		Assert.Equal(5000, Player.stats["cash"]);
		World.Click("RESTART");
		World.Click("Yes");
		Assert.Equal(GameState.Menu, Game.state);

		// Closed without a quit, in the first session: what the restart saved holds.
		World.Start(true);
		Assert.Equal(0, Player.stats["cash"]);
		// The 100 bought credits survive, on top of the 10 that RulesTests finds after a fresh
		// start.
		Assert.Equal(110, Player.stats["credits"]);
		Assert.Equal(0, Player.upgrades["Navigator"].level);
		Assert.False(Game.levels[1].unlocked);
		Assert.Equal(0.25f, Settings.soundVolume, 0.01f);
		Assert.Equal(0.25f, Settings.musicVolume, 0.01f);
		Assert.Equal(0, Settings.custom["shadows"]);
	}

	[Fact]
	public void ProgressSurvivesARestartAndTimeAwayRefills()
	{
		World.Start();
		World.ToMenu();
		Player.stats["cash"] = 25000;
		Player.stats["water"] = 100;
		Game.levels[1].unlocked = true;
		Settings.soundVolume = 0.5f;
		World.Click("UPGRADES");
		World.Click("BUY PLANES");
		World.Click("NEXT PLANE");
		World.Click("BUY WITH CASH");
		World.Click("SKIN #2");
		World.Click("BACK");
		World.Click("AIRCRAFT");
		World.Click("BUY");
		Player.stats["hull"] = 100;
		World.Click("BACK");
		World.Click("BACK");
		// 25000 less 20000 for the tanker and 800 for the first aircraft upgrade, which is read
		// back below as Fuel Efficiency.
		Assert.Equal(4200, Player.stats["cash"]);
		Host.Quit();
		// An hour away: the quit's save time is set back before the next start.
		PlayerPrefs.SetString("gm_lastSave", StringF.DateToString(DateTime.Now.AddHours(-1)));
		PlayerPrefs.Save();
		World.Start(true);
		Assert.Equal(4200, Player.stats["cash"]);
		Assert.True(Player.ownedPlanes[1]);
		Assert.Equal(1, Player.activePlaneIndex);
		Assert.Equal(1, Player.stats["skin_plane1"]);
		Assert.Equal(1, Player.upgrades["Fuel Efficiency"].level);
		// One Fuel Efficiency level makes fuelcost 95 percent of 15.
		Assert.Equal(15 * 0.95f, Player.stats["fuelcost"], 0.01f);
		Assert.True(Game.levels[1].unlocked);
		Assert.Equal(0.5f, Settings.soundVolume);
		// An hour away should refill water from 100 to about 1900 and hull from 100 to about 1300,
		// within 5 each way.
		Assert.InRange(Player.stats["water"], 1895, 1905);
		Assert.InRange(Player.stats["hull"], 1295, 1305);
	}
}
