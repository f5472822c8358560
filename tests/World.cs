// Test helper: a fresh game per test, started as the program starts it (the example's scenes on the
// engine stand-in), with a clean save and sign-in service.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");

	/// <summary>
	/// Clears the engine, the game's statics (as a new process would have them) and, unless keepSave,
	/// the save, then loads the menu scene and runs its first frame.
	/// </summary>
	public static void Start(bool keepSave = false)
	{
		Host.Reset();
		Debug.messages.Clear();
		foreach(Type t in typeof(Game).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<")))
		{
			foreach(FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if(!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
			if(t.TypeInitializer == null) continue;
			// Reflection runs a type initializer only once, so it is called from a dynamic method.
			DynamicMethod rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, typeof(World).Module, true);
			ILGenerator il = rerun.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			rerun.Invoke(null, null);
		}
		PlayGamesPlatform.refuseSignIn = false;
		PlayGamesPlatform p = PlayGamesPlatform.Instance;
		p.user = new LocalUser();
		p.achievements.Clear();
		p.scores.Clear();
		p.achievementsUIShown = p.leaderboardUIShown = 0;
		Social.Active = new Local();
		StoreController.declined.Clear();
		PlayerPrefs.path = prefs;
		if(!keepSave) PlayerPrefs.DeleteAll();
		Scenes.Register();
		Host.LoadScene("menu");
		Host.Frame();
		NoErrors();
	}

	/// <summary>
	/// Scripts' exceptions reach the log as errors, as in Unity; a test fails on any.
	/// </summary>
	public static void NoErrors()
	{
		string[] errors = Debug.messages.Where(m => m != null && m.StartsWith("Error")).ToArray();
		Assert.True(errors.Length == 0, string.Join("\n", errors));
	}

	/// <summary>
	/// The controls the last GUI pass drew, one a line.
	/// </summary>
	public static string Screen()
	{
		return string.Join("\n", Host.Controls.Select(c => c.kind + " \"" + c.text + "\" " + c.rect));
	}

	public static bool Shows(string textStart)
	{
		return Host.Find(textStart) != null;
	}

	/// <summary>
	/// Clicks the control whose text starts with textStart, then runs one more frame so a state change
	/// has entered and drawn.
	/// </summary>
	public static void Click(string textStart)
	{
		Assert.True(Host.ClickControl(textStart), "no control \"" + textStart + "\" on screen:\n" + Screen());
		Host.Frame();
		NoErrors();
	}

	/// <summary>
	/// Clicks the screen's last image button (a button with no text: sign-in, the pilot's portrait), then
	/// runs two frames.
	/// </summary>
	public static void ClickImage()
	{
		GUIRecord b = Host.Controls.Last(c => c.kind == "Button" && c.text == "");
		Host.Click(b.rect.center.x, b.rect.center.y);
		Host.Frame();
		Host.Frame();
		NoErrors();
	}

	/// <summary>
	/// From the title to the main menu, refusing sign-in.
	/// </summary>
	public static void ToMenu()
	{
		Click("PLAY");
		Click("NO");
		Click("OKAY");
		Assert.Equal(GameState.Menu, Game.state);
	}

	/// <summary>
	/// Quits and starts the program again on the save the last run left.
	/// </summary>
	public static void Restart()
	{
		Host.Quit();
		Start(true);
	}
}
