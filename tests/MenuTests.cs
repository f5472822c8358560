/*
 * Drives the main menu, level select, statistics list and intro through simulated input. Axis sets
 * a named input axis for one frame, clears it for another and checks for errors, so each call acts
 * as a single step. The tests read the game's state after each click, and they read the host's
 * record of drawn controls for text and positions.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void Axis(string name, float value)
	{
		Host.SetAxis(name, value);
		Host.Frame();
		Host.SetAxis(name, 0);
		Host.Frame();
		World.NoErrors();
	}

	[Fact]
	public void EachMenuButtonReachesItsScreenAndBackReturns()
	{
		World.Start();
		World.ToMenu();
		World.Click("PLAY");
		Assert.False(World.Shows("CONTINUE"));
		// On the first PLAY the welcome screen's CONTINUE is not shown at once. After 12 s it is,
		// and continuing marks the info screen as seen.
		Host.Wait(12);
		Assert.True(World.Shows("WELCOME"));
		World.Click("CONTINUE");
		Assert.Equal(GameState.MenuLevelSelect, Game.state);
		Assert.True(Game.shownInfoScreen);
		// Each row is a menu button, the state it must reach and the back button that returns to
		// Menu. Rows without a back button either already land on Menu or end in the intro. The
		// order matters, because each click starts from the previous row's state.
		var screens = new (string button, GameState state, string back)[] {
			("BACK", GameState.Menu, null),
			("UPGRADES", GameState.MenuUpgrades, "BACK"),
			("SETTINGS", GameState.MenuSettings, "BACK"),
			("GET CREDITS", GameState.MenuAd, "BACK"),
			("STATISTICS", GameState.MenuStats, "Back"),
			("PLAY", GameState.MenuLevelSelect, "BACK"),
			("INTRO", GameState.MenuIntro, null)
		};
		foreach(var s in screens)
		{
			World.Click(s.button);
			Assert.Equal(s.state, Game.state);
			if(s.back == null) continue;
			World.Click(s.back);
			Assert.Equal(GameState.Menu, Game.state);
		}
	}

	[Fact]
	public void LevelNodesAreSelectedAndAnUnlockedLevelIsEntered()
	{
		LevelPlay.Select();
		Assert.True(World.Shows("TUTORIAL"));
		Assert.True(World.Shows("ENTER"));
		// The level select opens on the tutorial. Node 2 shows Pine Ridge, whose LOCKED button
		// stays on the level select.
		Assert.True(World.Shows("4"));
		World.Click("2");
		Assert.True(World.Shows("PINE RIDGE"));
		World.Click("LOCKED");
		Assert.Equal(GameState.MenuLevelSelect, Game.state);
		// Horizontal -1 returns to the tutorial, and DPadH then Horizontal at +1 step on to Dry
		// Creek. Vertical +1 shows the LEVEL SELECT heading without LOCKED, and -1 comes back.
		Axis("Horizontal", -1);
		Assert.True(World.Shows("TUTORIAL"));
		Axis("DPadH", 1);
		Axis("Horizontal", 1);
		Assert.True(World.Shows("DRY CREEK"));
		Axis("Vertical", 1);
		Assert.True(World.Shows("LEVEL SELECT"));
		Assert.False(World.Shows("LOCKED"));
		Axis("Vertical", -1);
		Assert.True(World.Shows("DRY CREEK"));

		// Unlocking index 2 lets ENTER load the gameplay scene with that level active.
		Game.levels[2].unlocked = true;
		Host.Frame();
		World.Click("ENTER");
		Assert.Equal("gameplay", Application.loadedLevelName);
		Assert.Equal(GameState.LevelPlanning, Game.state);
		Assert.Same(Game.levels[2], Game.activeLevel);
	}

	[Fact]
	public void StatisticsListEveryStatAndScroll()
	{
		World.Start();
		World.ToMenu();
		Player.stats["firesquenched"] = 1234;
		World.Click("STATISTICS");
		// Each name in the stat translator must appear as a row label. The value is the next drawn
		// control, formatted with a thousands separator.
		foreach(string name in Player.statTranslator.Values)
		{
			Assert.True(World.Shows(name + " : "), name);
		}
		int row = Host.Controls.FindIndex(c => c.text == "Fires Extinguished : ");
		Assert.Equal("1,234", Host.Controls[row + 1].text);
		GUIRecord first = Host.Find("Total EXP"), last = Host.Find("Rangers Deployed");
		// The last row starts below the screen, so the list must scroll to show it.
		Assert.True(last.rect.y > Screen.height);

		// Dragging up scrolls down to the last row and stops there; dragging down stops at the first.
		Host.Drag(640, 500, 640, 100, 0.5f);
		Host.Wait(2);
		// At the end of the scroll, the last row's top plus 15 percent of the screen height sits
		// at 80 percent of it, within 1 pixel.
		Assert.Equal(Screen.height * 0.8f, Host.Find("Rangers Deployed").rect.y + Screen.height * 0.15f, 1);
		Host.Drag(640, 100, 640, 600, 0.5f);
		Host.Wait(2);
		Assert.Equal(first.rect.y, Host.Find("Total EXP").rect.y);
		World.Click("Back");
		Assert.Equal(GameState.Menu, Game.state);
	}

	[Fact]
	public void IntroMovesThroughItsPointsAndEndsByItselfOrOnATap()
	{
		World.Start();
		World.ToMenu();
		World.Click("INTRO");
		GameObject cam = Daemon.main.introCamera;
		SlowlyMovesBackFrom mover = cam.GetComponent<SlowlyMovesBackFrom>();
		Assert.True(cam.activeSelf);
		// Extra seconds after each point's 1 s check, making 9, 8.5 and 6 s per point. One more
		// second then ends the intro and hides its camera.
		float[] untilNext = { 8, 7.5f, 5 };
		for(int i = 0; i < 3; i++)
		{
			Transform t = GameObject.Find("IntroPoint" + (i + 1)).transform;
			Assert.Same(t, mover.target);
			Vector3 at = cam.transform.position;
			Host.Wait(1);
			// During the first second the camera moves away from its current target point.
			Assert.True(Vector3.Distance(t.position, cam.transform.position) > Vector3.Distance(t.position, at));
			Host.Wait(untilNext[i]);
			Assert.Equal(GameState.MenuIntro, Game.state);
		}
		Host.Wait(1);
		Assert.Equal(GameState.Menu, Game.state);
		Assert.False(cam.activeSelf);

		World.Click("INTRO");
		// A tap during the intro returns to Menu within two frames.
		Host.Click(640, 360);
		Host.Frame();
		Host.Frame();
		Assert.Equal(GameState.Menu, Game.state);
	}
}
