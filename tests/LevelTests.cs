/*
 * Covers the planning screen, route editing, level generation and the helicopter timer inside a
 * level. The LevelPlay helpers are shared with the flight and ranger tests. Select reaches the
 * level select with the info screen marked as seen. Enter seeds Unity's random generator before
 * building a level so its layout repeats. Shown finds the object that a state activates, and
 * RunWhile advances time while a state lasts. Select comes before Enter, since Enter expects the
 * game to reach LevelPlanning.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Entering a level from the level select, with the level generated from a seed, and the scene's objects.
public static class LevelPlay
{
	public static void Select()
	{
		World.Start();
		World.ToMenu();
		// Marking the info screen as seen keeps PLAY from opening the welcome screen that
		// MenuTests shows appears otherwise.
		Game.shownInfoScreen = true;
		World.Click("PLAY");
		Assert.Equal(GameState.MenuLevelSelect, Game.state);
	}

	public static void Enter(int level, int seed = 1)
	{
		// Seeding before NewLevel makes the same level and seed generate the same placement.
		Random.InitState(seed);
		Game.NewLevel(level);
		// A 0.1 s wait lets the level load and reach LevelPlanning before errors are checked.
		Host.Wait(0.1f);
		Assert.Equal(GameState.LevelPlanning, Game.state);
		World.NoErrors();
	}

	public static GameObject Shown(GameState s)
	{
		// Returns the target of the first ActivatesTargetOnGameState whose state matches. First
		// throws if none does.
		return Object.FindObjectsOfType<ActivatesTargetOnGameState>().First(a => a.activeState == s).target;
	}

	public static void RunWhile(GameState s)
	{
		// Steps 0.1 s at a time for at most 600 steps, about 60 s of game time, so a state that
		// never ends cannot hang the test.
		for(int i = 0; i < 600 && Game.state == s; i++) Host.Wait(0.1f);
		World.NoErrors();
	}
}

public class LevelTests
{
	[Fact]
	public void PlanningWaitsForFuelAndHullDeploysResuppliesOpensRangerAndQuitsForAFine()
	{
		LevelPlay.Select();
		LevelPlay.Enter(1);
		// Entering index 1 shows the title LEVEL 2, so the number shown is one more than the
		// index.
		Assert.True(World.Shows("LEVEL 2:\nPine Ridge"));
		Player.stats["fuel"] = 5;
		Host.Frame();
		// With 5 fuel the deploy button becomes a wait notice and clicking it stays in planning. A
		// hull of 500 does the same with a REPAIRING label.
		Assert.True(World.Shows("NEED MORE FUEL\nDEPLOY IN "));
		World.Click("NEED MORE FUEL");
		Assert.Equal(GameState.LevelPlanning, Game.state);
		Player.stats["fuel"] = 100;
		Player.stats["hull"] = 500;
		Host.Frame();
		World.Click("REPAIRING\n");
		Assert.Equal(GameState.LevelPlanning, Game.state);
		Player.stats["hull"] = Player.caps["hull"];

		// The image button opens ranger planning only once Super Ranger has a level, and a second
		// click returns.
		World.ClickImage();
		Assert.Equal(GameState.LevelPlanning, Game.state);
		Player.upgrades["Super Ranger"].level = 1;
		World.ClickImage();
		Assert.Equal(GameState.LevelPlanningRanger, Game.state);
		World.ClickImage();
		Assert.Equal(GameState.LevelPlanning, Game.state);
		World.Click("RESUPPLY");
		Assert.Equal(GameState.LevelResupply, Game.state);
		World.Click("BACK");
		Assert.Equal(GameState.LevelPlanning, Game.state);

		// Deploying takes 10 fuel from 100 and counts one deployment.
		World.Click("DEPLOY\n(USES 10 FUEL)");
		Assert.Equal(GameState.LevelPlaying, Game.state);
		Assert.Equal(90, Player.stats["fuel"], 0);
		Assert.Equal(1, Player.stats["timesdeployed"]);
		LevelPlay.RunWhile(GameState.LevelPlaying);
		Assert.Equal(GameState.LevelPlanning, Game.state);
		// Once the flight ends, the plane's bank is back at 0.
		Assert.Equal(0f, LevelPlay.Shown(GameState.LevelPlaying).GetComponent<PlaneAnimController>().bank);

		Player.stats["cash"] = 1234;
		World.Click("<");
		// The fine on 1234 cash is 12, one percent without its fraction. It is added to cashLost
		// and counts as a failure.
		Assert.True(World.Shows("IF YOU QUIT\nYOU WILL FAIL THIS MISSION.\nYOU WILL BE FINED $12."));
		World.Click("Yes");
		Assert.Equal(GameState.Menu, Game.state);
		Assert.Equal(1222, Player.stats["cash"]);
		Assert.Equal(12, Player.stats["cashLost"]);
		Assert.Equal(1, Player.stats["failures"]);
	}

	[Fact]
	public void BumpersPickARoutePointTheStickMovesItAndTheArrowsRotateTheRoute()
	{
		LevelPlay.Select();
		// A RightBumper press before entering should leave no route point selected. Inside the
		// level, LeftBumper selects the point the horizontal stick then moves, and RightBumper
		// selects another.
		Host.Press("RightBumper");
		LevelPlay.Enter(3);
		Draggable[] points = Object.FindObjectsOfType<Draggable>();
		Vector3[] start = points.Select(p => p.transform.position).ToArray();
		SplineCurve Curve() => Object.FindObjectsOfType<SplineCurveTest>()[0].spline;
		void Stick(string axis, float v, float seconds)
		{
			Host.SetAxis(axis, v);
			Host.Wait(seconds);
			Host.SetAxis(axis, 0);
			Host.Frame();
		}

		Host.Press("LeftBumper");
		Host.Frame();
		// Full stick for 1 s moves the selected point 3 units: +x for Horizontal, and -z for
		// Vertical.
		Stick("Horizontal", 1, 1);
		Assert.Equal(start[0], points[0].transform.position);
		Assert.Equal(3, points[1].transform.position.x - start[1].x, 1);
		Host.Press("RightBumper");
		Host.Frame();
		Stick("Vertical", 1, 1);
		Assert.Equal(-3, points[0].transform.position.z - start[0].z, 1);
		// Curve points 1 and 2 track the two draggables after they move.
		Assert.Equal(new[] { points[0].transform.position, points[1].transform.position }, Curve().points.Skip(1).Take(2));

		Vector3 anchor = SplineCurveRotation.main.transform.position;
		Vector3 moved = points[0].transform.position;
		// The last repeat button drawn rotates the route. Holding it 0.5 s should turn the point
		// 45 degrees about the anchor's y axis, within 0.2 units, and the curve follows.
		GUIRecord right = Host.Controls.Last(c => c.kind == "RepeatButton");
		Host.SetMouse(right.rect.center.x, right.rect.center.y, true);
		Host.Wait(0.5f);
		Host.SetMouse(right.rect.center.x, right.rect.center.y, false);
		Host.Frame();
		Assert.True(Vector3.Distance(anchor + Quaternion.Euler(0, 45, 0) * (moved - anchor), points[0].transform.position) < 0.2f);
		Assert.Equal(points[0].transform.position, Curve().points[1]);
		// Horizontal2 at -1 for 0.5 s turns the route back close to where it was.
		Stick("Horizontal2", -1, 0.5f);
		Assert.True(Vector3.Distance(moved, points[0].transform.position) < 0.2f);
	}

	[Fact]
	public void TheGeneratorFillsTheLevelFromTheAreaOrUsesTheLevelsOwnSetup()
	{
		LevelPlay.Select();
		LevelPlay.Enter(7, 2);
		LevelProcGenerator generator = Object.FindObjectsOfType<LevelProcGenerator>()[0];
		// Parts are the direct children of the object named Level, and all of them must lie inside
		// the generator's area in x and z.
		Transform[] parts = Object.FindObjectsOfType<Transform>().Where(t => t.parent && t.parent.name == "Level").ToArray();
		Bounds a = generator.area;
		Assert.All(parts, t => Assert.InRange(t.position.x, a.min.x, a.max.x));
		Assert.All(parts, t => Assert.InRange(t.position.z, a.min.z, a.max.z));
		int objects = parts.Count(t => t.GetComponent<Pushable>() && (t.name == "Pine(Clone)" || t.name == "Cabin(Clone)"));
		// Seed 2 on level 7 should give 6 to 13 pushable pines and cabins, at least 6 but no more
		// than those burning, 1 to 3 plane-killing obstacles and exactly one lake.
		Assert.InRange(objects, 4 + 2, 6 + 7);
		Assert.InRange(Combustable.burning.Count, 6, objects);
		Assert.InRange(parts.Count(t => t.GetComponent<KillsThePlane>()), 1, 3);
		Assert.Single(parts, t => t.name == "Lake(Clone)");

		// Level 0 uses its own tutorial setup instead of generation: no pushable objects and the
		// single burning TutorialPine.
		LevelPlay.Enter(0);
		Assert.Equal(new[] { "TutorialSetup(Clone)" }, GameObject.Find("Level").GetComponentsInChildren<Transform>().Where(t => t.parent && t.parent.name == "Level").Select(t => t.name));
		Assert.Empty(Object.FindObjectsOfType<Pushable>());
		Assert.Equal("TutorialPine", Assert.Single(Combustable.burning).name);
	}

	[Fact]
	public void TheFalconSendsAHelicopterOutPastTheSixthLevelOnItsTimer()
	{
		LevelPlay.Select();
		Player.stats["cash"] = 4000;
		Player.PurchaseUpgrade("Falcon");
		// Buying Falcon sets the helicopter timer to 55 s.
		Assert.Equal(55, Player.stats["heli_timer"]);
		LevelPlay.Enter(5);
		// Index 5 sends no helicopter in 60 s. On index 6 the first arrives between 54 and 56 s
		// and a second 55 s later, and each one is counted in helicopters.
		Host.Wait(60);
		Assert.Null(GameObject.Find("Heli(Clone)"));

		LevelPlay.Enter(6);
		Host.Wait(54);
		Assert.Null(GameObject.Find("Heli(Clone)"));
		Host.Wait(2);
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Heli(Clone)");
		Host.Wait(55);
		Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Heli(Clone)"));
		Assert.Equal(2, Player.stats["helicopters"]);
		World.NoErrors();
	}
}
