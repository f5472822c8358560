/*
 * Holds the game's global state in static fields and drives the flow between menus and levels.
 * Init sets platform flags, speaker characters, obstacle names and achievement registrations. Load
 * restores progress from PlayerPrefs and Save writes it back. NewLevel copies the chosen level and
 * its area into the active fields, picks wind and loads the gameplay scene, and LevelCompleted,
 * Deploy and ExitLevel then move between game states. State changes go through PushSwitch and
 * PopReturn, which keep earlier states on the previousStates stack, so Init must run before any
 * state change. Most flows also update counters in Player.stats and raise named Achievables
 * events.
 */
using UnityEngine;
using System.Collections;
using System;

using System.Collections.Generic;

public static class Game
{
    public const bool ouyaDebug = false;
    public static DateTime lastSaved;

    public static Stack<GameState> previousStates;

    /// <summary>
    /// True on the one console recognised by its device-model string, or whenever the debug
    /// constant is set; evaluated once when the class is first used.
    /// </summary>
    public static bool onOuya = SystemInfo.deviceModel == "OUYA OUYA Console" || ouyaDebug;
    public static bool onAndroid = false;
    public static bool onIOS = false;
    public static bool purchased = false;
    /// <summary>
    /// Levels with an index below this cap are playable without purchase (see CanPlayLevel); with
    /// 999, indices 0 through 998 are free.
    /// </summary>
    public static int freeLevelCap = 999;
    public static bool debug = false;
    public static bool inEditor = false;

    public static bool shownInfoScreen = false;

    public static Rect screen;
    public static Rect fullscreen;

    public static Vector3 wind;

    public static bool loaded = false;

    public static int levelIndex;
    public static int levelScore;
    public static int levelTries;

    public static GameState state = GameState.Title;

    public static Transform fireEffect;
    public static Character pilot;
    public static Character sergeant;
    public static Character mechanic;
    public static Dictionary<string, Character> characters;

    public static GUIMessageSettings hitSettings;
    public static AreaSetup[] areas;
    public static AreaSetup activeArea;

    public static float windSpeed = 0;

    public static LevelData[] levels;
    public static LevelData activeLevel;

    public static bool showLevelTransition = false;
    public static int areaIndex = 0;

    public static DateTime lastAdClick;

    /// <summary>
    /// Gate for PopReturn: each PopReturn call that runs clears it, and while it is false both
    /// PopReturn overloads do nothing.
    /// </summary>
    public static bool canPop = true;

    public static void Init()
    {
        previousStates = new Stack<GameState>();

        // Forces 1280x720 fullscreen only for the console when it runs as an Android build.
        if (onOuya && Application.platform == RuntimePlatform.Android)
        {
            Screen.SetResolution(1280, 720, true);
        }

        InitAchievables();

        // onAndroid excludes the console, so console builds report false here even though they run
        // on Android.
        onAndroid = (Application.platform == RuntimePlatform.Android) && !onOuya;
        onIOS = (Application.platform == RuntimePlatform.IPhonePlayer);
        inEditor = Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor;

        // Keys are the names GetSpeaker looks up, mapped to the character instances on
        // Daemon.main, which must exist before Init; each character then loads its images.
        characters = new Dictionary<string, Character>();
        characters.Add("Pilot", Daemon.main.pilot);
        characters.Add("SGT. SLURREY", Daemon.main.sergeant);
        characters.Add("Rosie", Daemon.main.mechanic);
        foreach (Character c in characters.Values)
        {
            c.LoadImages();
        }

        CharacterDialog.background = Resources.Load<Texture2D>("portraitBackground");

        //initializing the Dictionary of Obstacles.
        DiesWhenHit.obstacleNames["WindMill(Clone)"]            = "windmill";
        // Keys match the names Unity gives instantiated copies, which end in "(Clone)".
        DiesWhenHit.obstacleNames["TallTree(Clone)"]            = "tall tree";
        DiesWhenHit.obstacleNames["PowerPole(Clone)"]           = "power pole";
        DiesWhenHit.obstacleNames["ShootingFireball(Clone)"]    = "flying fireball";
    }

    /// <summary>
    /// Registers each achievement id with its unlock condition: combo sizes, death counts by cause,
    /// planes owned, stat thresholds checked on the OnPlayingEnded event, and idle. The sendFunc
    /// then reports any unlock to the active Social platform as 100 percent progress, passing the
    /// caller's callback through.
    /// </summary>
    public static void InitAchievables()
    {
        Achievables.Register("ACHIEVEMENT_ID_COMBO_2", new ComboAchievable(2));
        Achievables.Register("ACHIEVEMENT_ID_COMBO_5", new ComboAchievable(5));
        Achievables.Register("ACHIEVEMENT_ID_COMBO_10", new ComboAchievable(10));
        Achievables.Register("ACHIEVEMENT_ID_COMBO_15", new ComboAchievable(15));
        Achievables.Register("ACHIEVEMENT_ID_COMBO_20", new ComboAchievable(20));

        Achievables.Register("ACHIEVEMENT_ID_FIREBALL_1", new DeathAchievable("Fireball", 1));
        Achievables.Register("ACHIEVEMENT_ID_FIREBALL_10", new DeathAchievable("Fireball", 10));
        Achievables.Register("ACHIEVEMENT_ID_FIREBALL_100", new DeathAchievable("Fireball", 100));
        Achievables.Register("ACHIEVEMENT_ID_FIREBALL_1000", new DeathAchievable("Fireball", 1000));

        Achievables.Register("ACHIEVEMENT_ID_OBSTACLE_1", new DeathAchievable("Obstacle", 1));
        Achievables.Register("ACHIEVEMENT_ID_OBSTACLE_10", new DeathAchievable("Obstacle", 10));
        Achievables.Register("ACHIEVEMENT_ID_OBSTACLE_100", new DeathAchievable("Obstacle", 100));
        Achievables.Register("ACHIEVEMENT_ID_OBSTACLE_1000", new DeathAchievable("Obstacle", 1000));

        Achievables.Register("ACHIEVEMENT_ID_PLANE_1", new OwnsPlaneAchievable(1));
        Achievables.Register("ACHIEVEMENT_ID_PLANE_2", new OwnsPlaneAchievable(2));

        Achievables.Register("ACHIEVEMENT_ID_DEPLOYED_10", new StatCheckAchievable("timesdeployed", 10, "OnPlayingEnded"));
        Achievables.Register("ACHIEVEMENT_ID_DEPLOYED_100", new StatCheckAchievable("timesdeployed", 100, "OnPlayingEnded"));
        Achievables.Register("ACHIEVEMENT_ID_DEPLOYED_1000", new StatCheckAchievable("timesdeployed", 1000, "OnPlayingEnded"));
        Achievables.Register("ACHIEVEMENT_ID_DEPLOYED_10000", new StatCheckAchievable("timesdeployed", 10000, "OnPlayingEnded"));

        Achievables.Register("ACHIEVEMENT_ID_RANGER_10", new StatCheckAchievable("timesrangerdeployed", 10, "OnPlayingEnded"));
        Achievables.Register("ACHIEVEMENT_ID_RANGER_100", new StatCheckAchievable("timesrangerdeployed", 100, "OnPlayingEnded"));
        Achievables.Register("ACHIEVEMENT_ID_RANGER_1000", new StatCheckAchievable("timesrangerdeployed", 1000, "OnPlayingEnded"));
        Achievables.Register("ACHIEVEMENT_ID_RANGER_10000", new StatCheckAchievable("timesrangerdeployed", 10000, "OnPlayingEnded"));

        Achievables.Register("ACHIEVEMENT_ID_FIRES_BLOCKED_1", new StatCheckAchievable("firesblocked", 1, "OnPlayingEnded"));

        Achievables.Register("ACHIEVEMENT_ID_IDLE_1", new IdleAchievable(1));

        Achievables.sendFunc = delegate(string id, Action<bool> response)
                { Social.Active.ReportProgress(id, 100.0, response); };
    }

    public static float heliTimer = 0;
    public static float heliTimerTick = 0;
    /// <summary>
    /// Frame-driven spawn timer: adds the frame time and, once heliTimer reaches heliTimerTick,
    /// subtracts one tick and keeps the overshoot. Example: tick 5, timer 4.9, a 0.2 s frame gives
    /// 5.1, spawns a helicopter far below the origin, counts it and leaves 0.1. At most one spawn
    /// per call, and true is returned only on that call.
    /// </summary>
    public static bool UpdateHeli()
    {
        heliTimer += Time.deltaTime;
        if(heliTimer >= heliTimerTick)
        {
            heliTimer -= heliTimerTick;
            GameObject.Instantiate(Resources.Load<Transform>("Heli"), -2000 * Vector3.up, Quaternion.identity);
            Player.stats["helicopters"]++;
            return true;
        }
        return false;
    }

    public static bool CanPlayNextLevel()
    {
        return CanPlayLevel(levelIndex + 1);
    }
    /// <summary>
    /// A purchase makes every index playable; otherwise the index must be below freeLevelCap. The
    /// unlocked flag is not checked here; see LevelUnlocked.
    /// </summary>
    public static bool CanPlayLevel(int id)
    {
        return purchased || (id < freeLevelCap);
    }
        
    /// <summary>
    /// Returns one past the highest finished index, so finishing index 4 gives 5, and nothing
    /// finished gives 0.
    /// </summary>
    public static int GetHighestLevel()
    {
        int highest = 0;
        for (int i = 0; i < levels.Length; i++)
        {
            // A later finished level overwrites earlier ones, so gaps don't matter: finished
            // indices 0 and 3 give 4.
            if (levels[i].finished) highest = i + 1;
        }
        return highest;
    }
    public static void ResetLevels()
    {
        for (int i = 0; i < levels.Length; i++) levels[i].Reset();
        // Keeps the first level playable after a reset.
        levels[0].unlocked = true;
    }

    /// <summary>
    /// id must be a valid index into levels, and that level's area a valid index into areas. Resets
    /// the death flag, score, tries, fires and earnings, picks wind, counts an attempt, raises
    /// OnLevelStart, loads the gameplay scene and returns the state to LevelPlanning.
    /// </summary>
    public static void NewLevel(int id)
    {
        DiesWhenHit.dead = false;
        SoundMaster.Play("Loading");
        activeLevel = levels[id];
        levelIndex = id;
        activeArea = areas[activeLevel.area];
        areaIndex = activeLevel.area;
        levelScore = 0;
        levelTries = 0;
        // Random horizontal direction: a point in the unit sphere with y zeroed, then normalized;
        // the speed comes separately from the level's range.
        wind = UnityEngine.Random.insideUnitSphere;
        wind.y = 0;
        wind = wind.normalized;
        windSpeed = activeLevel.GetWind();
        Combustable.Restart();
        Combustable.earnedExp = 0;
        Combustable.earnedCash = 0;
        Player.stats["attempts"]++;
        Achievables.Event("OnLevelStart");
        Application.LoadLevel("gameplay");
        // When an earlier LevelPlanning entry is on the stack, everything down to it is discarded,
        // so replaying levels does not grow the stack.
        PopReturn(GameState.LevelPlanning);
    }

    /// <summary>
    /// Replays the current level when it is the last one or the next is still locked; only a real
    /// advance sets showLevelTransition.
    /// </summary>
    public static void NextLevel()
    {
        if (levelIndex + 1 >= levels.Length) { RepeatLevel(); return; }
        if (levels[levelIndex + 1].unlocked)
        {
            showLevelTransition = true;
            NewLevel(levelIndex + 1);
        }
        else
        {
            RepeatLevel();
        }
    }
    public static void RepeatLevel()
    {
        NewLevel(levelIndex);
    }

    public static void ExitLevel()
    {
        PopReturn(GameState.Menu);
        Application.LoadLevel("menu");
        activeLevel = null;
    }
    /// <summary>
    /// Same as ExitLevel, but first charges the fine: it is subtracted from cash, added to cashLost
    /// and counted as a failure.
    /// </summary>
    public static void ExitLevel(float fine)
    {
        Player.stats["cashLost"] += fine;
        Player.stats["cash"] -= fine;
        Player.stats["failures"]++;
        PopReturn(GameState.Menu);
        Application.LoadLevel("menu");
        activeLevel = null;
    }


    /// <summary>
    /// OnCompleted must run first because it increments completions and sets wasJustFinished, which
    /// the following checks read. The next level unlocks whenever the current one counts as
    /// finished, not only on the first finish. Ends by switching to LevelCompleted and saving.
    /// </summary>
    public static void LevelCompleted()
    {
        activeLevel.OnCompleted();
        if (activeLevel.wasJustFinished)
        {
            Player.stats["zonescompleted"]++;
            // highestprogress keeps the largest level index finished so far.
            if (levelIndex > Player.stats["highestprogress"]) Player.stats["highestprogress"] = levelIndex;
        }
        if (activeLevel.Finished() && levelIndex + 1 < levels.Length)
        {
            levels[levelIndex + 1].unlocked = true;
        }
        Player.stats["completions"]++;
        Achievables.Event("OnLevelCompleted");
        Player.ReportScore("completions");

        PushSwitch(GameState.LevelCompleted);
        Save();
    }
    public static void LevelQuit()
    {
        Player.stats["quits"]++;
        Save();
    }
    public static void LevelFailed()
    {
        Player.stats["failures"]++;
        Save();
    }


    public static bool LevelCleared(int index)
    {
        return levels[index].Finished();
    }
    public static bool LevelUnlocked(int index)
    {
        // Index 0 counts as unlocked whatever its stored flag says.
        return levels[index].unlocked || index == 0;
    }

    /// <summary>
    /// Unlike DeployRanger, clears the earned exp and cash counters before play starts.
    /// </summary>
    public static void Deploy()
    {
        Player.Deploy();
        Combustable.earnedExp = 0;
        Combustable.earnedCash = 0;
        Achievables.Event("OnDeployed");
        PushSwitch(GameState.LevelPlaying);
    }
    public static void DeployRanger()
    {
        Player.DeployRanger();
        Achievables.Event("OnDeployed");
        PushSwitch(GameState.LevelPlayingRanger);
    }

    /// <summary>
    /// Returns null for an unknown name instead of throwing.
    /// </summary>
    public static Character GetSpeaker(string name)
    {
        if (characters.ContainsKey(name))
        {
            return characters[name];
        }
        return null;
    }


    /// <summary>
    /// Records the outgoing state only when the state actually changes; switching to the current
    /// state leaves the stack untouched.
    /// </summary>
    public static void PushSwitch(GameState s)
    {
        if(state != s)
        {
            previousStates.Push(state);
            state = s;
        }
    }
    /// <summary>
    /// Goes back to the most recent earlier state, or to Title when the stack is empty.
    /// </summary>
    public static void PopReturn()
    {
        if (canPop)
        {
            canPop = false;
            if(previousStates.Count > 0) state = previousStates.Pop();
            else state = GameState.Title;
        }
    }
    /// <summary>
    /// Searches the stack from the top for s. If found, the entries above it and s itself are
    /// removed and state becomes s. Example, top last: [Title, Menu, LevelPlanning, LevelPlaying]
    /// with s = Menu drops LevelPlaying and LevelPlanning, pops Menu into state and leaves [Title].
    /// If not found, the stack is restored and s is entered through PushSwitch.
    /// </summary>
    public static void PopReturn(GameState s)
    {
        if (canPop)
        {
            canPop = false;
            Stack<GameState> poppedOff = new Stack<GameState>();
            while (previousStates.Count > 0 && s != previousStates.Peek())
            {
                poppedOff.Push(previousStates.Pop());
            }

            if (previousStates.Count > 0)
            {
                state = previousStates.Pop();
                PushSwitch(s);
            }
            else
            {
                // Pushing the saved entries back in pop order restores their original order.
                while (poppedOff.Count > 0)
                {
                    previousStates.Push(poppedOff.Pop());
                }
                PushSwitch(s);
            }
        }
    }

    public static float hoursBetweenAdClicks = 1;
    /// <summary>
    /// Time left until lastAdClick plus the cooldown; the span turns negative once the cooldown has
    /// passed.
    /// </summary>
    public static string TimeTillNextAdClick()
    {
        DateTime nextClick = lastAdClick.AddHours(hoursBetweenAdClicks);
        TimeSpan s = (nextClick).Subtract(DateTime.Now);
        float sec = (float)s.TotalSeconds;
        return StringF.TimeFormat(sec, 0);
    }

    public static bool CanClickAd()
    {
        // With the 1-hour cooldown, a click at 10:00 allows the next one from 11:00.
        return DateTime.Now.Subtract(lastAdClick).TotalHours >= hoursBetweenAdClicks;
    }
    public static void AdClicked()
    {
        lastAdClick = DateTime.Now;
    }


    /// <summary>
    /// Writes Game's own keys, then each level under the gm_level prefix, then Player and Settings,
    /// and finally flushes PlayerPrefs to storage.
    /// </summary>
    public static void Save()
    {
        PlayerPrefs.SetString("gm_lastSave", StringF.DateToString(DateTime.Now));
        PlayerPrefs.SetString("gm_lastAdClick", StringF.DateToString(lastAdClick));
        foreach(LevelData l in levels)
        {
            l.Save("gm_level");
        }
        PlayerPrefs.SetInt("gm_purchased", (purchased ? 1 : 0));
        PlayerPrefs.SetInt("gm_shownInfoScreen", (shownInfoScreen ? 1 : 0));
        Player.Save();
        Settings.Save();
        PlayerPrefs.Save();
    }
    /// <summary>
    /// The gm_lastSave key marks whether a save exists. Without it, only the first level is
    /// unlocked and the ad cooldown is set one day back so a click is available at once;
    /// Player.Load is skipped. With a save, Player.TimeElapse runs after Player.Load so the time
    /// since saving is applied to the loaded state.
    /// </summary>
    public static void Load()
    {
        Settings.Load();
        if (!PlayerPrefs.HasKey("gm_lastSave"))
        {
            levels[0].unlocked = true;
            lastAdClick = DateTime.Now.Subtract(new TimeSpan(1,0,0,0));
            loaded = true;
            return;
        }

        lastSaved = StringF.ParseDate(PlayerPrefs.GetString("gm_lastSave"));
        if (PlayerPrefs.HasKey("gm_lastAdClick")) lastAdClick = StringF.ParseDate(PlayerPrefs.GetString("gm_lastAdClick"));
        else lastAdClick = DateTime.Now.Subtract(new TimeSpan(1, 0, 0, 0));
        TimeSpan elapsed = DateTime.Now.Subtract(lastSaved);
        foreach(LevelData l in levels)
        {
            l.Load("gm_level");
        }
        levels[0].unlocked = true;
        purchased = (PlayerPrefs.GetInt("gm_purchased") == 1);

        shownInfoScreen = PlayerPrefs.GetInt("gm_shownInfoScreen") == 1;

        Player.Load();
        Player.TimeElapse((float)elapsed.TotalSeconds);
        loaded = true;
    }
}
