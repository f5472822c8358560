/*
 * Runs the screen where the player arranges the craft before a flight. Enter spawns at most one
 * dialog, copies the heli timer stat, shows ads, saves, and builds the slider and pulser that
 * Update and OnGUI use, so it must run first. Update handles per-frame input: Back toggles the
 * quit prompt, the bumpers cycle the selected draggable, and the sticks move it. OnGUI draws one
 * exclusive view in priority order (level-up box, quit prompt, crash dialog, main layout). The
 * main layout refreshes the draggables array that Update reads.
 */
using UnityEngine;
using System;

public class DaemonLevelPlanning : State<Daemon> 
{
	/// <summary>
	/// Starts empty so Update can read Length before OnGUI first fills it.
	/// </summary>
	public Draggable[] draggables = new Draggable[0];
	/// <summary>
	/// -1 means nothing is moved; the bumpers can still step it into range on any platform.
	/// </summary>
	public int currentSelectedDraggable = -1; // Used only for Ouya

	/// <summary>
	/// While true, OnGUI shows the quit prompt in place of the main layout.
	/// </summary>
	public bool confirm = false;
	public Slider slider;
	/// <summary>
	/// The music fade waits for the first Update that runs after any level transition.
	/// </summary>
	public bool firstFrame = false;
	public Oscillator pulser;

	public float heliTimer = 0.0f;
	public float heliTimerTick = 60.0f;
	/// <summary>
	/// Seconds left to show cash and exp gains: Enter sets 5, Update subtracts frame time, and
	/// OnGUI draws the gains while it is positive.
	/// </summary>
	public float showExpTimeout = 0.0f;

	/// <summary>
	/// Counts only the Enter calls that get past both the resist check and the ad check.
	/// </summary>
	public int deploys = 0;

	/// <summary>
	/// Limits the blueberry dialog to one showing per state instance.
	/// </summary>
	public bool shownResistDialog = false;

	//--------------------------------------------------------
	// LEVEL PLANNING SCREEN
	// The player assembles the craft for the next flight/mission
	//--------------------------------------------------------
	public override void Enter()
	{
		if(Game.onOuya) 
		{
			currentSelectedDraggable = 0;
		}
		else
		{
			currentSelectedDraggable = -1;
		}

		// These branches exclude each other, so each entry spawns at most one dialog. If
		// reportResist stays set after its dialog was shown, the ad and upgrade branches are
		// skipped.
		if(Combustable.reportResist)
		{
			// Report on the disappearing blueberry
			if(!Combustable.reportResistSlurry)
			{
				if(!shownResistDialog)
				{
					MonoBehaviour.Instantiate(Resources.Load<Transform>("ResistDialog"), Vector3.zero, Quaternion.identity);
					Combustable.reportResist = false;
					shownResistDialog = true;
				}
			}
			else // Report on the resistant slurry
			{
				// Only the slurry flag is cleared here, so a following Enter with reportResist
				// still set shows the blueberry dialog next.
				MonoBehaviour.Instantiate(Resources.Load<Transform>("AlienDialog"), Vector3.zero, Quaternion.identity);
				Combustable.reportResistSlurry = false;
			}
		}
		else if(!Player.HasEnoughFuelToDeploy() && Game.CanClickAd()) // No have, show ad!
		{
			MonoBehaviour.Instantiate(Resources.Load<Transform>("AdDialog"), Vector3.zero, Quaternion.identity);
		}
		else if(++deploys % 20 == 0) // Every N deploys expand the upgrade arrow
		{
			MonoBehaviour.Instantiate(Resources.Load<Transform>("UpgradeDialog"), Vector3.zero, Quaternion.identity);
		}

		Game.heliTimerTick = Player.stats["heli_timer"];

		if(Combustable.earnedExp > 0)
		{
			showExpTimeout = 5.0f;
		}

		Ads.Show();

		// The quit prompt, the music fade and the slider are reset on every entry.
		confirm = false;
		firstFrame = true;
		slider = new Slider(Game.fullscreen);
		slider.SlideUp();

		Game.Save();

		pulser = new Oscillator(1.0f, 1.5f, 1.0f);

		GameUI.UpdateValues();
	}

	public override void Exit()
	{
	}

	public override void Update()
	{
		pulser.Update();

		// Ads are hidden on any frame where the ad cannot be clicked.
		if(!Game.CanClickAd())
		{
			Ads.Hide();
		}

		// Returning here keeps firstFrame true until the transition ends.
		if(Game.showLevelTransition) return;

		if(firstFrame)
		{
			MusicPlayer.Fade("Level");
			firstFrame = false;
		}
		
		if(Player.stats["has_heli"] == 1 && Game.levelIndex > 5)
		{
			Game.UpdateHeli();
		}

		// Back is ignored while a character dialog is open.
		if(InputWrapper.GetButtonDown("Back") && !CharacterDialog.main)
		{
			confirm = !confirm;
		}

		showExpTimeout -= Time.deltaTime;

		// The slider only advances while the level-up box is pending, and OnGUI positions that box
		// from it.
		if(Player.justLeveled)
		{
			slider.Update();
		}

		if(SplineCurveRotation.main && Game.levelIndex > 1)
		{
			SplineCurveRotation.main.Rotate(InputWrapper.GetAxis("Horizontal2") * Time.deltaTime);
		}

		// Example: with 3 draggables, index 0 becomes -1 and then wraps to 2. With none, it stays
		// -1.
		if(InputWrapper.GetButtonDown("LeftBumper"))
		{
			currentSelectedDraggable--;

			// Wrap around
			if(currentSelectedDraggable < 0)
			{
				currentSelectedDraggable = draggables.Length - 1;
			}
		}

		if(InputWrapper.GetButtonDown("RightBumper"))
		{
			currentSelectedDraggable++;

			// Wrap around
			if(currentSelectedDraggable >= draggables.Length)
			{
				currentSelectedDraggable = 0;
			}
		}

		// This bounds check matters because OnGUI replaces the array and it may shrink.
		if(!CharacterDialog.showing && currentSelectedDraggable >= 0 && currentSelectedDraggable < draggables.Length)
		{
			// Full stick deflection moves the object 3 units per second on X and Z, with the
			// vertical axis inverted.
			draggables[currentSelectedDraggable].transform.position += new Vector3(
				InputWrapper.GetAxis("Horizontal") * Time.deltaTime * 3.0f,
				0.0f,
				-InputWrapper.GetAxis("Vertical") * Time.deltaTime * 3.0f);
		}
	}

	public override void OnGUI()
	{
		if(Game.showLevelTransition) return;
		if(CharacterDialog.main) return;

		// This consumes the flag, skipping drawing for one GUI pass.
		if(CharacterDialog.showing)
		{
			CharacterDialog.showing = false;
			return;
		}

		// The box blocks every other view until it is dismissed.
		if(Player.justLeveled)
		{
			if(GameUI.DrawLevelUpBox(RectF.MiddleCenter(slider.slideIn, 0.8f, 0.8f)))
			{
				Player.justLeveled = false;
			}
			return;
		}

		if(confirm)
		{
			// The fee is 1% of cash rounded down, so cash 1234 gives a fee of 12.
			float confirmQuitFee = FloatF.Floor(Player.stats["cash"] * 0.01f);
			int result = GameUI.ConfirmGUI(Game.screen, "IF YOU QUIT\nYOU WILL FAIL THIS MISSION.\nYOU WILL BE FINED $" + confirmQuitFee + ".\nQUIT ANYWAY?",
				Resources.Load<Texture2D>("SergeantAngry"));
			// -1 cancels and 1 quits; any other result keeps the prompt open.
			if(result == -1)
			{
				confirm = false;
			}
			if(result == 1)
			{
				Game.ExitLevel(confirmQuitFee);
			}
			return;
		}
		
		// With free fuel, only dead is cleared, so crashed stays set.
		if(DiesWhenHit.dead && DummyDeadPlane.crashed)
		{
			if(Game.activeLevel.freeFuel)
			{
				if(GameUI.Message(RectF.MiddleCenter(Game.screen, 0.7f, 0.7f), "YOU CRASHED INTO A " + DiesWhenHit.obstacleNames[DiesWhenHit.obstacle].ToUpper() + "!\nWATCH OUT FOR HAZARDS. YOU CAN HAVE A NEW PLANE THIS TIME."))
				{
					DiesWhenHit.dead = false;
				}
			}
			else
			{
				GUI.skin = GUISkins.Get("confirm");
				GUISkinF.FontSize(GUI.skin, 16f);

				var pic = Resources.Load<Texture2D>("Base Sergeant Shocked");
				string message = "YOU CRASHED INTO A " + DiesWhenHit.obstacleNames[DiesWhenHit.obstacle].ToUpper() + "!\nPURCHASE A HULL REPAIR NOW?";
				message += "\nHITTING 'YES' WILL TAKE YOU TO THE RESUPPLY MENU.";
				int response = GameUI.ConfirmGUI(RectF.MiddleCenter(Game.screen, 0.7f, 0.7f), message, pic);
				
				if(response == -1)
				{
					DiesWhenHit.dead = false;
					DummyDeadPlane.crashed = false;
				}
				if(response == 1)
				{
					// Yes opens resupply and clears both crash flags.
					Game.PushSwitch(GameState.LevelResupply);
					DiesWhenHit.dead = false;
					DummyDeadPlane.crashed = false;
				}

				GUISkinF.FontSize(GUI.skin, 16f);
			}
			return;
		}

		// The array is refreshed on every GUI pass for Update's selection logic.
		draggables = GameObject.FindObjectsOfType<Draggable>();

		GUISkins.Switch("deploy");
		GUISkinF.FontSize(GUI.skin, 20f);

		var levelGUIbox = RectF.UpperRight(Game.screen, 0.2f, 0.15f); // Base the height off the width

		GUI.Box(levelGUIbox, "LEVEL " + (Game.levelIndex + 1) + ":\n" + Game.activeLevel.name);

		var deployButton = RectF.Move(RectF.BottomLeft(Game.screen, 0.2f, 0.1f), 0f, -2f);
		string deployButtonText = "DEPLOY";

		if(Game.onOuya) 
		{
			deployButtonText = "PRESS O TO DEPLOY";
		}

		// When hull and fuel are both short, the repair message overwrites the fuel message.
		if(Player.CanDeploy())
		{
			var fuelCost = Player.GetFuelCost();
			if(fuelCost > 0)
			{
				deployButtonText += "\n(USES " + fuelCost + " FUEL)";
			}
			else
			{
				deployButtonText += "\n(FREE - TUTORIAL)";
			}
		}
		else
		{
			if(!Player.HasEnoughFuelToDeploy())
			{
				deployButtonText = "NEED MORE FUEL\nDEPLOY IN " + Player.TimeTillRefuel();
			}
			if(!Player.HasEnoughHullToDeploy())
			{
				deployButtonText = "REPAIRING\n" + Player.TimeTillRepaired();
			}
		}

		if(!Game.onOuya) 
		{
			// The Select button also triggers this, and deploying still requires CanDeploy.
			if(GUIF.Button(deployButton, deployButtonText) || InputWrapper.GUIGetButtonDown("Select"))
			{
				if(Player.CanDeploy()) 
				{
					DumpsWhenButtonPressed.dontDrop = true; // Haaaaaaack
					Game.Deploy();
				}
			}
		}
		else
		{
			GUI.Box(RectF.UpperLeft(Game.screen, 0.2f, 0.15f), deployButtonText);

			if(InputWrapper.GUIGetButtonDown("Select") && Player.CanDeploy())
			{
				DumpsWhenButtonPressed.dontDrop = true; // Haaaaaaack
				Game.Deploy();
			}
		}

		var resupplyButton = RectF.Move(RectF.BottomLeft(Game.screen, 0.2f, 0.1f), 1f, 0f);

		if(!Game.onOuya) 
		{
			if(GUIF.Button(resupplyButton, "RESUPPLY"))
			{
				Game.PushSwitch(GameState.LevelResupply);
			}
		}
		else
		{
			GUI.Box(resupplyButton, "PRESS U TO RESUPPLY");
		}

		// U opens resupply on every platform, not only Ouya.
		if(InputWrapper.GUIGetButtonDown("UButton"))
		{
			Game.PushSwitch(GameState.LevelResupply);
		}

		var backButton = RectF.UpperLeft(Game.screen, 0.3333f, 0.15f); // Base the height off the width, doubling
		
		// The width is set to the height, making the button square.
		backButton.width = backButton.height;

		GUISkins.Switch("back");

		if(!Game.onOuya) 
		{
			GUISkinF.FontSize(GUI.skin, 48f);

			if(GUIF.Button(backButton, "<"))
			{
				confirm = true;
			}

			// These are the on-screen counterpart of the stick rotation in Update, using the same
			// level gate. On level index 2 their size pulses with pulser.value.
			if(Game.levelIndex > 1)
			{
				var arrowSize = new Vector2(0.05f, 0.15f);

				if(Game.levelIndex == 2)
				{
					arrowSize *= pulser.value;
				}

				GUI.skin = GUISkins.blank;

				backButton = RectF.MiddleLeft(Game.screen, arrowSize);
				
				backButton.width = backButton.height * 0.5f;

				GUI.DrawTexture(backButton, Resources.Load<Texture2D>("buttonLeft"));
				
				// RepeatButton stays true while held, so rotation accrues by frame time.
				if(GUI.RepeatButton(backButton, string.Empty))
				{
					SplineCurveRotation.main.Rotate(-Time.deltaTime);
				}
				
				backButton = RectF.MiddleRight(Game.screen, arrowSize);
				
				backButton.width = backButton.height * 0.5f;
				// This pins the right arrow flush to the screen's right edge.
				backButton.x = Game.screen.width + Game.screen.x - backButton.width;

				GUI.DrawTexture(backButton, Resources.Load<Texture2D>("buttonRight"));

				if(GUI.RepeatButton(backButton, string.Empty))
				{
					SplineCurveRotation.main.Rotate(Time.deltaTime);
				}
			}
		}

		GameUI.CommonLevelGUI();

		if(showExpTimeout > 0.0f)
		{
			GameUI.DrawCashEXPGains();
		}
		
		Rect region = GameUI.DrawPortrait(Game.pilot.GetImage());

		GUISkins.Switch("blank");

		// The portrait opens the ranger screen only when the Super Ranger upgrade is owned,
		// clearing the earned exp and cash first.
		if(GUI.Button(region, string.Empty)  && Player.upgrades["Super Ranger"].level > 0)
		{
			Combustable.earnedExp = 0;
			Combustable.earnedCash = 0;

			Game.PushSwitch(GameState.LevelPlanningRanger);
		}
	}
}
