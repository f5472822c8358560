/*
 * Drives scene helper components, cameras and animation controllers through the game's states and
 * checks what each one does. Each test starts a fresh game with World.Start and attaches
 * components to new GameObjects in the loaded scene. It then advances time with Host.Frame or
 * Host.Wait and changes state by clicking buttons or with Game.PushSwitch and Game.PopReturn.
 * Probe records every message it receives, and Animated gives an Animation component empty clips
 * under given names, so the controllers' chosen clips, speeds and layers can be read back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneHelperTests
{
	/// <summary>
	/// Each handler appends its own name, so the count of a name in got is how many times a helper
	/// sent that message to this object.
	/// </summary>
	public class Probe : MonoBehaviour
	{
		public List<string> got = new List<string>();
		void Restart() { got.Add("Restart"); }
		void A() { got.Add("A"); }
		void B() { got.Add("B"); }
		void C() { got.Add("C"); }
		void D() { got.Add("D"); }
	}

	/// <summary>
	/// The four SendMessage helpers are separate types with the same member names; dynamic binds
	/// target, targetState and message by name at run time, so one routine wires them all.
	/// </summary>
	static void Wire(dynamic c, Transform target, string message)
	{
		c.target = target;
		c.targetState = GameState.Menu;
		c.message = message;
	}

	static int Count(Probe p, string m) { return p.got.Count(s => s == m); }

	[Fact]
	public void StateHelpersActOnEnteringAndLeavingTheirState()
	{
		World.Start();
		Probe shown = new GameObject("Shown").AddComponent<Probe>();
		Probe entered = new GameObject("Entered").AddComponent<Probe>();
		Probe route = new GameObject("Route").AddComponent<Probe>();
		GameObject g = new GameObject("Helpers");
		ActivatesTargetOnGameState a = g.AddComponent<ActivatesTargetOnGameState>();
		a.target = shown.gameObject;
		a.activeState = GameState.Menu;
		ActivatesTargetOnGameStateEnter e = g.AddComponent<ActivatesTargetOnGameStateEnter>();
		e.target = entered.gameObject;
		e.activeState = GameState.Menu;
		PlaySoundOnStateChange s = g.AddComponent<PlaySoundOnStateChange>();
		s.sound = "Cheer";
		s.targetState = GameState.Menu;
		Wire(g.AddComponent<SendMessageOnStateChange>(), shown.transform, "A");
		Wire(g.AddComponent<SendMessageOnStateChangLate>(), shown.transform, "B");
		Wire(g.AddComponent<SendMessageOnStateChangeLate>(), shown.transform, "C");
		Wire(g.AddComponent<SendMessageOnStateStay>(), shown.transform, "D");
		ChangeStateWhenTargetDeactivated back = g.AddComponent<ChangeStateWhenTargetDeactivated>();
		back.targetObject = route.transform;
		back.targetScript = "Probe";
		back.changeToState = GameState.Menu;
		back.alsoRestart = true;
		// The game is still on its title state, so the helper that activates on Menu has turned
		// its target off, while the helper that acts on entering Menu has left its target as
		// created.
		Host.Wait(0.1f);
		Assert.False(shown.gameObject.activeSelf);
		Assert.True(entered.gameObject.activeSelf);

		World.ToMenu();
		Host.Wait(0.1f);
		Assert.True(shown.gameObject.activeSelf);
		// Entering Menu is asserted to deliver exactly one Restart to each of shown and entered.
		Assert.Equal(1, Count(shown, "Restart"));
		Assert.Equal(1, Count(entered, "Restart"));
		// The three change helpers each fire once on the change into Menu.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Count(shown, "A"), Count(shown, "B"), Count(shown, "C") });
		// The stay helper sends D on frames spent in Menu, so a range is asserted: the count
		// depends on the frames run by ToMenu's clicks and the 0.1 s wait.
		Assert.InRange(Count(shown, "D"), 6, 10);
		Assert.Equal(1, AudioSource.played.Count(n => n == "Cheer"));

		World.Click("SETTINGS");
		Host.Frame();
		// Leaving Menu for the settings screen turns off both targets, including the one whose
		// helper acts on entering.
		Assert.False(shown.gameObject.activeSelf || entered.gameObject.activeSelf);
		// Disabling the Probe named by targetScript makes ChangeStateWhenTargetDeactivated switch
		// back to Menu within one frame; with alsoRestart it also re-enables the script and sends
		// it Restart, the only message route receives.
		route.enabled = false;
		Host.Frame();
		Assert.Equal(GameState.Menu, Game.state);
		Assert.True(route.enabled);
		Assert.Equal(new[] { "Restart" }, route.got);
	}

	[Fact]
	public void MapAndHangarCamerasFollowInputAndTransitions()
	{
		World.Start();
		World.ToMenu();
		HangarTuningCamera tuning = new GameObject("TuningCamera").AddComponent<HangarTuningCamera>();
		FakeParentFind follower = new GameObject("Follower").AddComponent<FakeParentFind>();
		follower.target = "IntroPoint2";
		FakeParentFind lost = new GameObject("Lost").AddComponent<FakeParentFind>();
		lost.target = "Nowhere";
		GradientOnScreen glow = new GameObject("Glow").AddComponent<GradientOnScreen>();
		// After three seconds on the main menu the tuning camera is asserted near x = 5; entering
		// the aircraft screen brings it near x = 0.
		Host.Wait(3);
		Assert.InRange(tuning.transform.position.x, 4.5f, 5.5f);
		Assert.Equal(GameObject.Find("IntroPoint2").transform.position, follower.transform.position);
		// With a target name that matches nothing, the component is gone (a destroyed Unity object
		// converts to false) while its GameObject remains.
		Assert.False(lost);
		Assert.NotNull(GameObject.Find("Lost"));
		// The oscillator value is read before and after one frame to show that it moves from frame
		// to frame.
		float glowValue = glow.osc.value;
		Host.Frame();
		Assert.NotEqual(glowValue, glow.osc.value);
		World.Click("UPGRADES");
		World.Click("AIRCRAFT");
		Assert.InRange(tuning.transform.position.x, 0f, 0.2f);
		World.Click("BACK");
		World.Click("BACK");

		// With shownInfoScreen set, PLAY is asserted to go straight to level selection with a
		// level already selected.
		Game.shownInfoScreen = true;
		World.Click("PLAY");
		Assert.Equal(GameState.MenuLevelSelect, Game.state);
		Assert.NotNull(TapToSelectLevel.selected);
		Transform map = GameObject.Find("LevelMap").transform;
		float x = map.position.x;
		// A 100-pixel drag to the right over 0.1 s moves the map right, the map keeps moving after
		// the drag ends, and dragging clears the selected level.
		Host.Drag(600, 300, 700, 300, 0.1f);
		float moved = map.position.x;
		Host.Wait(0.2f);
		Assert.True(x < moved && moved < map.position.x);
		Assert.Null(TapToSelectLevel.selected);

		MovesCameraToSelectedLevel mover = MovesCameraToSelectedLevel.main;
		// The lerper stays at speed 0 until showLevelTransition is set; after that it takes the
		// mover's own moveSpeed.
		Assert.Equal(0f, mover.lerper.moveSpeed);
		Game.showLevelTransition = true;
		Host.Wait(1);
		Assert.Equal(mover.moveSpeed, mover.lerper.moveSpeed);
		World.NoErrors();
	}

	[Fact]
	public void AnimationControllersPlayTheirClipsAndFollowTheirTargets()
	{
		World.Start();
		Animation bear = Animated("Bear", "Run");
		bear.gameObject.AddComponent<BearAnimController>();
		Animation menuBear = Animated("MenuBear", "Idle");
		menuBear.gameObject.AddComponent<MenuBearController>();

		GameObject plane = new GameObject("Plane");
		Seeker seeker = plane.AddComponent<Seeker>();
		seeker.enabled = false;
		PlaneAnimController banking = plane.AddComponent<PlaneAnimController>();
		banking.target = new GameObject("Aim").transform;
		banking.target.position = new Vector3(10, 0, 10);

		GameObject forest = new GameObject("Forest");
		GameObject fire = new GameObject("Fire");
		fire.transform.parent = forest.transform;
		fire.transform.position = new Vector3(5, 0, 0);
		// A Combustable with fire at 100 plus BurstIntoFlames is burning after one frame and is
		// listed in Combustable.burning.
		fire.AddComponent<Combustable>().fire = 100;
		fire.AddComponent<BurstIntoFlames>();
		GameObject ranger = new GameObject("Ranger");
		ranger.AddComponent<Ranger>();
		Animation body = Animated("Body", "Idle", "SprayHold", "Throw");
		body.transform.parent = ranger.transform;
		RangerController rc = body.gameObject.AddComponent<RangerController>();
		rc.ani = body;
		rc.leftArm = new GameObject("LeftArm").transform;
		rc.rightArm = new GameObject("RightArm").transform;
		ChangesPortraitOnExcitement portrait = new GameObject("Portrait").AddComponent<ChangesPortraitOnExcitement>();
		portrait.thresholds = new float[] { 5, 15 };
		portrait.poses = new string[] { "Worried", "Excited" };
		Host.Frame();

		// After one frame each controller has started its run or idle clip, and the asserted
		// speeds and the Throw layer are the values the controllers apply.
		Assert.Equal(new[] { "Run", "Idle", "Idle" }, new[] { bear.played.Last(), menuBear.played.Last(), body.played.Last() });
		Assert.Equal(0.31f, bear["Run"].speed);
		Assert.Equal(0.05f, menuBear["Idle"].speed);
		Assert.Equal(3, body["Throw"].layer);
		Assert.True(fire.GetComponent<Combustable>().onFire);
		Assert.Contains(fire.GetComponent<Combustable>(), Combustable.burning);
		// The level preview's Combustable under LevelNode3 shows flames too but is kept out of the
		// burning list.
		Combustable preview = GameObject.Find("LevelNode3").GetComponentsInChildren<Combustable>()[0];
		Assert.True(preview.onFire && preview.flames);
		Assert.DoesNotContain(preview, Combustable.burning);

		Host.Wait(1);
		// The aim point at (10, 0, 10) lies ahead and to the right of the plane, and the bank it
		// settles on is asserted between -10 and -1 degrees.
		Assert.InRange(banking.bank, -10f, -1f);
		// Unity reports euler angles from 0 to 360, so a bank of -5 reads as z = 355; the last
		// argument compares to two decimal places.
		Assert.Equal(360f + banking.bank, plane.transform.rotation.eulerAngles.z, 2);
		// RequireReceiver makes SendMessage log an error if no component handles ReadyUp; here the
		// handler enables the disabled Seeker.
		plane.SendMessage("ReadyUp", SendMessageOptions.RequireReceiver);
		Assert.True(seeker.enabled);

		// In the ranger's playing state the body turns toward the burning fire at (5, 0, 0), so
		// after 1.6 s it faces +x and holds the spray clip.
		Game.PushSwitch(GameState.LevelPlayingRanger);
		Host.Wait(1.6f);
		Assert.Equal("SprayHold", body.played.Last());
		Assert.True(Vector3.Distance(Vector3.right, body.transform.forward) < 0.01f);
		Game.PopReturn();
		Host.Frame();
		// Popping back to the previous state leaves Idle as the only enabled clip, so SprayHold
		// and Throw were stopped.
		Assert.Equal(new[] { "Idle" }, new[] { "Idle", "SprayHold", "Throw" }.Where(c => body[c].enabled));

		// Six particle hits bring excitement past the first threshold, giving Worried; ten more
		// pass the second, giving Excited.
		for(int i = 0; i < 6; i++) portrait.OnParticleCollision(fire);
		Host.Frame();
		Assert.Equal("Worried", Game.pilot.pose);
		for(int i = 0; i < 10; i++) portrait.OnParticleCollision(fire);
		Host.Frame();
		Assert.Equal("Excited", Game.pilot.pose);
		Host.Wait(1);
		// Excitement falls with time: after a second it is back between 10 and 15, below the level
		// that reached Excited.
		Assert.InRange(portrait.excitement, 10f, 15f);
		World.NoErrors();
	}

	static Animation Animated(string name, params string[] clips)
	{
		Animation ani = new GameObject(name).AddComponent<Animation>();
		foreach(string c in clips) ani.AddClip(new AnimationClip(), c);
		return ani;
	}
}
