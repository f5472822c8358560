// The game's two scenes, built as Unity would load them from its scene files: just the objects and
// inspector values the scripts look up. Art is left to the stand-in's blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// One level and one map node are made per name, so this list's length sets both counts; index
	/// 0 is the tutorial.
	/// </summary>
	public static readonly string[] levelNames = { "Tutorial", "Pine Ridge", "Dry Creek", "Cedar Hills", "Red Canyon", "Oak Valley", "Sage Flats", "Timber Peak" };
	/// <summary>
	/// Holds every prefab already handed out by Prefab, so its setup runs at most once per object.
	/// </summary>
	static readonly HashSet<GameObject> built = new HashSet<GameObject>();

	public static void Register()
	{
		Host.RegisterScene("menu", Menu);
		Host.RegisterScene("gameplay", Gameplay);
	}

	/// <summary>
	/// A prefab (an object outside the scene), set up the first time it is asked for.
	/// </summary>
	public static GameObject Prefab(string name, Action<GameObject> setup)
	{
		GameObject p = Host.Prefab(name);
		// HashSet.Add is true only the first time an object is seen, so Burnable("Pine"), asked
		// for by both Area and Menu, gets one Combustable and one trigger; a first request with a
		// null setup still marks the object built, and a later setup for it never runs.
		if(built.Add(p) && setup != null) setup(p);
		return p;
	}

	public static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.position = position;
		if(parent) g.transform.parent = parent;
		return g;
	}

	static Texture2D Art(string name)
	{
		return Resources.Load<Texture2D>(name);
	}

	static void Trigger(GameObject g, Vector3 size)
	{
		// Combustable.OnTriggerEnter identifies a drop by the entering collider's name, so both
		// drops and burnables carry trigger boxes.
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = true;
	}

	static GameObject Burnable(string name)
	{
		// A 2 by 6 by 2 trigger with a Combustable that the fire drops can put out.
		return Prefab(name, p => { p.AddComponent<Combustable>(); Trigger(p, new Vector3(2, 6, 2)); });
	}

	static GameObject Obstacle(string name, string message)
	{
		// Like a burnable but with a trigger 20 high and a KillsThePlane carrying the message.
		return Prefab(name, p => { p.AddComponent<KillsThePlane>().message = message; Trigger(p, new Vector3(2, 20, 2)); });
	}

	static GameObject Drop(string name)
	{
		// A unit trigger only; DumpsWhenButtonPressed renames each copy after its Dousing kind,
		// the name Combustable parses.
		return Prefab(name, p => Trigger(p, Vector3.one));
	}

	static Character Character(string prefix, string pose, params string[] poses)
	{
		// The prefix keeps its trailing space, so "Pilot " + "Happy" loads "Pilot Happy"; a
		// starting pose missing from poses makes GetImage return null.
		Character c = new Character();
		c.imagePrefix = prefix;
		c.poses = poses;
		c.pose = pose;
		return c;
	}

	static PlaneStats Plane(string name, float hull, float water, float fuel, float speed, float turning, float cash, float credits, int skins)
	{
		PlaneStats p = new PlaneStats();
		p.name = name;
		p.hull = hull;
		p.waterCapacity = water;
		p.fuelCost = fuel;
		p.speed = speed;
		p.turning = turning;
		p.cashCost = cash;
		p.creditCost = credits;
		p.skins = new Texture2D[skins];
		// Skins load as name + " Skin" + index, e.g. SCOOPER with 3 gives SCOOPER Skin0 to SCOOPER
		// Skin2.
		for(int i = 0; i < skins; i++) p.skins[i] = Art(name + " Skin" + i);
		return p;
	}

	static LevelData[] Levels()
	{
		LevelData[] levels = new LevelData[levelNames.Length];
		for(int i = 0; i < levels.Length; i++)
		{
			LevelData l = new LevelData();
			l.name = levelNames[i];
			// Level i gets difficulty 2i, 100 + 50i cash and 50 + 50i exp; Red Canyon (i = 4) has
			// difficulty 8, 300 cash and 250 exp over two completions, the tutorial one
			// completion.
			l.difficulty = i * 2;
			l.completionsToFinish = i == 0 ? 1 : 2;
			l.cashPerCompletion = 100 + 50 * i;
			l.expPerCompletion = 50 + 50 * i;
			levels[i] = l;
		}
		// The tutorial flies for free over its own setup: one pine already burning.
		levels[0].freeFuel = true;
		levels[0].useProcGen = false;
		levels[0].setup = Prefab("TutorialSetup", p =>
		{
			// TutorialPine is a separate prefab, so this BurstIntoFlames is added only to it and
			// not to the forest's Pine.
			GameObject pine = Burnable("TutorialPine");
			pine.AddComponent<BurstIntoFlames>();
			pine.transform.parent = p.transform;
		}).transform;
		return levels;
	}

	static AreaSetup Area()
	{
		AreaSetup a = new AreaSetup();
		a.name = "Forest";
		a.objects = new Transform[] { Burnable("Pine").transform, Burnable("Cabin").transform };
		// Weights pair with objects by index: Pine 3, Cabin 1.
		a.weights = new float[] { 3, 1 };
		a.obsticles = new Transform[] { Obstacle("WindMill", "Obstacle").transform, Obstacle("TallTree", "Obstacle").transform, Obstacle("PowerPole", "Obstacle").transform };
		a.minObjects = 4;
		a.maxObjects = 7;
		a.texture = Art("forest");
		return a;
	}

	public static void Menu()
	{
		GameObject d = Make("Daemon", Vector3.zero);
		Daemon daemon = d.AddComponent<Daemon>();
		// The first pose argument is the starting pose, the rest the poses with portraits.
		daemon.pilot = Character("Pilot ", "Happy", "Happy", "Worried", "Excited");
		daemon.sergeant = Character("Base Sergeant ", "Calm", "Calm", "Shocked", "Angry");
		daemon.mechanic = Character("Mechanic ", "Happy", "Happy", "Wink");
		daemon.levels = Levels();
		daemon.planes = new PlaneStats[] {
			Plane("SCOOPER", 1000, 1000, 10, 3, 145, 0, 0, 3),
			Plane("TANKER", 1500, 2000, 15, 3.5f, 120, 20000, 150, 4),
			Plane("JET", 800, 1500, 20, 5, 180, 50000, 300, 3)
		};
		// Only the JET, index 2, can pick up water; the SCOOPER costs no cash or credits.
		daemon.planes[2].canPickupWater = true;
		daemon.areas = new AreaSetup[] { Area() };
		daemon.titleBackground = Art("titleBackground");
		daemon.creditsBackground = Art("creditsBackground");
		daemon.background = Art("settingsBackground");
		daemon.rangerPortrait = Art("rangerPortrait");
		// Daemon.Awake copies this into Game.fireEffect, which Combustable.BurstIntoFlames
		// instantiates.
		daemon.fireEffect = Prefab("FireEffect", null).transform;

		Transform targets = Make("CameraTargets", Vector3.zero, d.transform).transform;
		string[] spots = { "MainMenuPosition", "HangarDefaultPosition", "HangarHeliPosition", "HangarRangerPosition", "HangarTuningPosition", "HangarBasePosition", "Plane1Position", "Plane2Position", "Plane3Position" };
		// Nine spots 4 apart on x at height 2, z -10, from MainMenuPosition at x 0 to
		// Plane3Position at x 32.
		for(int i = 0; i < spots.Length; i++) Make(spots[i], new Vector3(i * 4, 2, -10), targets);
		GameObject hangar = Make("HangarCamera", new Vector3(0, 2, -10), d.transform);
		daemon.hangarCamera = hangar.AddComponent<Camera>();
		hangar.AddComponent<LerpsToTarget>();
		daemon.introCamera = Make("IntroCamera", Vector3.zero, d.transform);
		daemon.introCamera.AddComponent<Camera>();
		// Daemon.Awake gives this inactive camera to the DaemonMenuIntro state.
		daemon.introCamera.SetActive(false);

		GameObject intro = Make("IntroPoints", Vector3.zero);
		// IntroPoint1 to IntroPoint3 at x 0, 20 and 40.
		for(int i = 0; i < 3; i++) Make("IntroPoint" + (i + 1), new Vector3(i * 20, 10, -20), intro.transform);

		// The world map, kept with the daemon (the level transitions show it too): a rig the level
		// selection moves, with its camera looking down on the nodes. Entering planning starts it
		// again, so a level's transition shows that level.
		GameObject map = Make("LevelMap", Vector3.zero, d.transform);
		MovesCameraToSelectedLevel mover = map.AddComponent<MovesCameraToSelectedLevel>();
		mover.lerper = map.AddComponent<LerpsToTarget>();
		SendMessageOnStateChange focus = map.AddComponent<SendMessageOnStateChange>();
		focus.targetState = GameState.LevelPlanning;
		focus.message = "Start";
		map.AddComponent<TouchScrollCamera>();
		GameObject mapCamera = Make("MapCamera", new Vector3(0, 20, -15), map.transform);
		// The camera sits 20 up and 15 back, facing the rig's origin.
		mapCamera.transform.LookAt(map.transform);
		Camera cam = mapCamera.AddComponent<Camera>();
		// Every node shares the one Pine Combustable as its model.
		Combustable model = Burnable("Pine").GetComponent<Combustable>();
		for(int i = 0; i < levelNames.Length; i++)
		{
			// Nodes run 8 apart on x and alternate z 0 and 4, e.g. LevelNode2 at (8, 0, 4); they
			// are parented to the daemon like the rig.
			TapToSelectLevel node = Make("LevelNode" + (i + 1), new Vector3(i * 8, 0, (i % 2) * 4), d.transform).AddComponent<TapToSelectLevel>();
			node.cam = cam;
			node.model = model;
		}
		Make("Ground", Vector3.zero, d.transform).AddComponent<DeselectTapLevelsWhenTouched>();
	}

	public static void Gameplay()
	{
		GameObject main = Make("Main Camera", new Vector3(0, 30, -25));
		// Camera.main finds the camera by this tag, and CameraF and Draggable both work through
		// Camera.main.
		main.tag = "MainCamera";
		main.transform.LookAt(Vector3.zero);
		main.AddComponent<Camera>();

		// Starts at the same point as RouteStart below.
		GameObject plane = Make("Plane", new Vector3(-15, 5, 0));
		Trigger(plane, Vector3.one);
		Seeker seeker = plane.AddComponent<Seeker>();
		// The aim object is shared by the Seeker and the PlaneAnimController.
		seeker.target = Make("PlaneAim", plane.transform.position).transform;
		DumpsWhenButtonPressed dumps = plane.AddComponent<DumpsWhenButtonPressed>();
		dumps.water = Drop("WaterDrop").transform;
		dumps.slurry = Drop("SlurryDrop").transform;
		dumps.chemicals = Drop("ChemicalsDrop").transform;
		DiesWhenHit dies = plane.AddComponent<DiesWhenHit>();
		dies.deadEffect = Prefab("Explosion", null).transform;
		dies.dummy = Prefab("DeadPlane", p => p.AddComponent<DummyDeadPlane>()).transform;
		dies.portrait = Make("PilotPortrait", Vector3.zero).AddComponent<ChangesPortraitOnExcitement>();
		dies.portrait.thresholds = new float[] { 5, 15 };
		dies.portrait.poses = new string[] { "Worried", "Excited" };
		plane.AddComponent<PlaneAnimController>().target = seeker.target;

		// The plane flies only in LevelPlaying; the route's end turns back into planning.
		GameObject flight = Mission("FlightControl", plane, GameState.LevelPlaying, "Seeker", GameState.LevelPlanning);
		SendMessageOnStateChange ready = flight.AddComponent<SendMessageOnStateChange>();
		// On entering LevelPlaying the plane is sent ReadyUp.
		ready.target = plane.transform;
		ready.targetState = GameState.LevelPlaying;
		ready.message = "ReadyUp";
		PlaySoundOnStateChange cheer = flight.AddComponent<PlaySoundOnStateChange>();
		cheer.sound = "LevelCompleted";
		cheer.targetState = GameState.LevelCompleted;

		GameObject anchor = Make("RouteAnchor", new Vector3(0, 5, 0));
		anchor.AddComponent<SplineCurveRotation>();
		SplineCurveBuilder builder = Make("RouteBuilder", Vector3.zero).AddComponent<SplineCurveBuilder>();
		// Route points are Draggable, which moves them only during LevelPlanning.
		builder.pointObject = Prefab("RoutePoint", p => { p.AddComponent<Draggable>(); p.AddComponent<TextMesh>(); }).transform;
		// Start and end sit 30 apart at the plane's height, with the anchor midway.
		builder.start = Make("RouteStart", new Vector3(-15, 5, 0)).transform;
		builder.end = Make("RouteEnd", new Vector3(15, 5, 0)).transform;
		builder.anchor = anchor.transform;
		builder.curve = Make("RouteCurve", Vector3.zero).AddComponent<SplineCurveTest>();

		LevelProcGenerator generator = Make("LevelGenerator", Vector3.zero).AddComponent<LevelProcGenerator>();
		// Size 24 by 0 by 12 around the origin spans x -12 to 12 and z -6 to 6 at height 0.
		generator.area = new Bounds(Vector3.zero, new Vector3(24, 0, 12));
		generator.water = Prefab("Lake", null).transform;

		GameObject ranger = Make("Ranger", new Vector3(0, 0, -8));
		ranger.AddComponent<Ranger>().spray.range = 30;
		GameObject body = Make("RangerBody", ranger.transform.position, ranger.transform);
		Animation ani = body.AddComponent<Animation>();
		foreach(string clip in new string[] { "Idle", "SprayHold", "Throw" })
		{
			AnimationClip c = new AnimationClip();
			c.name = clip;
			// Each clip is added under its own name, so Idle, SprayHold and Throw can be played by
			// name.
			ani.AddClip(c, clip);
		}
		RangerController controller = body.AddComponent<RangerController>();
		controller.ani = ani;
		controller.leftArm = Make("LeftArm", Vector3.zero, body.transform).transform;
		controller.rightArm = Make("RightArm", Vector3.zero, body.transform).transform;
		Mission("RangerControl", ranger, GameState.LevelPlayingRanger, "Ranger", GameState.LevelPlanningRanger);
	}

	/// <summary>
	/// Shows target only in state (sending it Restart on entering); when its script disables itself,
	/// the game returns to back and the script is readied again.
	/// </summary>
	static GameObject Mission(string name, GameObject target, GameState state, string script, GameState back)
	{
		GameObject control = Make(name, Vector3.zero);
		ActivatesTargetOnGameState show = control.AddComponent<ActivatesTargetOnGameState>();
		show.target = target;
		show.activeState = state;
		ChangeStateWhenTargetDeactivated end = control.AddComponent<ChangeStateWhenTargetDeactivated>();
		end.targetObject = target.transform;
		// The script is named by its type, "Seeker" or "Ranger" in the two calls.
		end.targetScript = script;
		end.changeToState = back;
		end.alsoRestart = true;
		return control;
	}
}
