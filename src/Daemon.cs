using UnityEngine;
using System;
using System.Collections.Generic;
using GooglePlayGames;

/// <summary>
/// The game's start: kept across scenes, it hands the inspector data to Game and Player, loads the
/// save and runs one state object per GameState.
/// </summary>
public class Daemon : MonoBehaviour
{
	public static Daemon main;
	public static MyIAPManager iapManager;
	public static bool playedLevelUpSound = true;

	public Character pilot;
	public Character sergeant;
	public Character mechanic;
	public LevelData[] levels;
	public PlaneStats[] planes;
	public AreaSetup[] areas;
	public Camera hangarCamera;
	public GameObject introCamera;
	public Texture2D titleBackground;
	public Texture2D creditsBackground;
	public Texture2D background;
	public Texture2D rangerPortrait;
	public Transform fireEffect;

	public Slider mechanicSlider;
	public Dictionary<GameState, State<Daemon>> states;
	public GameState state;
	bool started;
	bool enteredGUI;

	public void Awake()
	{
		if(main)
		{
			Destroy(gameObject);
			return;
		}
		main = this;
		DontDestroyOnLoad(gameObject);
		SetScreen();

		Game.levels = levels;
		Game.areas = areas;
		Game.pilot = pilot;
		Game.sergeant = sergeant;
		Game.mechanic = mechanic;
		Game.fireEffect = fireEffect;
		Player.SetPlanes(planes);

		Player.Init();
		Game.Init();
		Game.Load();
		// A first run loads no save, so the upgrade-derived stats are worked out here.
		Player.CalcStats();
		GameUI.Init();
		iapManager = new MyIAPManager();
		PlayGamesPlatform.Activate();
		SetMechanicSlider();

		// GameState.X is run by the class DaemonX; LevelCompleted has none.
		states = new Dictionary<GameState, State<Daemon>>();
		foreach(GameState s in Enum.GetValues(typeof(GameState)))
		{
			Type t = Type.GetType("Daemon" + s);
			if(t == null) continue;
			states[s] = (State<Daemon>)Activator.CreateInstance(t);
			states[s].target = this;
		}
		((DaemonMenuIntro)states[GameState.MenuIntro]).cam = introCamera;
	}

	public void SetScreen()
	{
		Game.fullscreen = new Rect(0, 0, Screen.width, Screen.height);
		Game.screen = RectF.Trim(Game.fullscreen, Screen.height * Settings.overscanRatio);
	}

	public void SetMechanicSlider()
	{
		mechanicSlider = new Slider(RectF.BottomRight(Game.screen, 0.35f, 0.6f));
	}

	public State<Daemon> Current()
	{
		State<Daemon> s;
		states.TryGetValue(state, out s);
		return s;
	}

	public void Update()
	{
		Game.canPop = true;
		SetScreen();
		Player.TimeElapse(Time.deltaTime);

		if(!started || state != Game.state)
		{
			if(started && Current() != null) Current().Exit();
			started = true;
			state = Game.state;
			enteredGUI = false;
			if(Current() != null) Current().Enter();
		}
		if(Current() != null) Current().Update();
		mechanicSlider.Update();
		GameUI.Update();

		if(Player.justLeveled && !playedLevelUpSound)
		{
			playedLevelUpSound = true;
			SoundMaster.Play("LevelUp");
		}
	}

	public void OnGUI()
	{
		State<Daemon> s = Current();
		if(s != null)
		{
			if(!enteredGUI)
			{
				enteredGUI = true;
				s.EnterGUI();
			}
			s.OnGUI();
		}
		if(state == GameState.LevelCompleted)
		{
			GameUI.DrawLevelCompletion(Game.screen, Game.activeLevel, Game.activeLevel.Progress());
		}
	}

	public void OnApplicationQuit()
	{
		Game.LevelQuit();
	}

	/// <summary>
	/// Lets the HUD springs run from the values they show to the current stats.
	/// </summary>
	public void AnimateSprings()
	{
		GameUI.UpdateValues();
	}
}
