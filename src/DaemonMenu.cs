/*
 * Runs the main menu and the one-time info screen shown before the first play. Enter resets the
 * info flag, starts the menu music, parks the mechanic slider, loads the info text in upper case
 * and places the hangar camera at the main-menu target. Update advances the typewriter clock and
 * keeps the camera aimed at that target every frame. OnGUI either types out the info text until
 * Done and then offers CONTINUE, or draws the menu buttons that push other states.
 */
using UnityEngine;

public class DaemonMenu : State<Daemon>
{
	public bool showingInfoScreen = false;
	public float time = 0;
	/// <summary>
	/// Seconds allotted to each revealed character of the info text.
	/// </summary>
	public float tickTime = 0.045f;
	public bool waiting; 
	public string text;

	public override void Enter()
	{
		showingInfoScreen = false;
		
		MusicPlayer.Fade("Menu");

		target.SetMechanicSlider();
		target.mechanicSlider.SlideRight();
		target.mechanicSlider.Finish();
		
		text = Resources.Load<TextAsset>("infoScreen").text.ToUpper();
		
		Achievables.SendAllEarnedAchievables();
		Ads.Hide();
		
		target.hangarCamera.transform.position = target.
                                                 transform.
                                                 Find("CameraTargets/MainMenuPosition").position;
		
		target.hangarCamera.transform.rotation = target.
                                               transform.
                                               Find("CameraTargets/MainMenuPosition").rotation;
	}

	public override void Exit()
	{

	}

	public override void Update()
	{
		if(showingInfoScreen)
		{
			time += Time.deltaTime;
			// Holding Back, touching or clicking adds nine more frames' worth of time, so the text
			// types ten times faster.
			if(InputWrapper.GetButton("Back") || Input.touches.Length > 0 || Input.GetMouseButton(0))
			{
				time += Time.deltaTime * 9;
			}
		}
		
		Ads.Hide();
		
		GameUI.UpdateValues();
		
		target.hangarCamera.enabled = true;
		target.hangarCamera.GetComponent<LerpsToTarget>().target = target.
                                                                 transform.
                                                                 Find("CameraTargets/MainMenuPosition");
	}
	
	public bool Done()
	{
		// True once every character has had its tick; for example, 200 characters take 200 × 0.045
		// = 9 seconds, or 0.9 seconds while input is held.
		return time > text.Length * tickTime;
	}
	
	public override void OnGUI()
	{
		GUISkins.Switch("default"); 
		
		string str = string.Empty;

		GUISkinF.FontSize(GUI.skin, 40);
		if(showingInfoScreen)
		{
			GUISkins.Switch("infoScreen");
			
			// Min caps the character count at the text length, so Substring stays in range once
			// time runs past the end.
			str = text.Substring(0, Mathf.FloorToInt(Mathf.Min(time / tickTime, text.Length)));
			GUI.DrawTexture(Game.screen, Resources.Load<Texture2D>("infoScreenBackground"));
			GUISkinF.FontSize(GUI.skin, 24);
			GUIF.Box(Game.screen.TopLeft(1.0f, 0.8f), str, 2.0f);
			
			if(Done())
			{
				GUISkins.Switch("default");
				if(GUIF.Button(Game.screen.BottomCenter(0.6f, 0.2f), "CONTINUE", 1, "Select"))
				{
					// Storing and saving this flag lets later PLAY presses skip the info screen
					// and go straight to level select.
					Game.shownInfoScreen = true;
					Game.Save();
					Game.PushSwitch(GameState.MenuLevelSelect);
				}	
			}
			
			return;
		}
		
		GameUI.CommonLevelGUI();
		
		Rect r = Game.screen.BottomCenter(0.25f, 0.2f);

		r = r.MoveLeft(0.5f);
		
		GUISkins.Switch("default");

		if(GUIF.Button(r, "PLAY\nGAME", 0, "Select"))
		{
			if(!Game.shownInfoScreen)
			{
				showingInfoScreen = true;
			}
			else
			{
				Game.PushSwitch(GameState.MenuLevelSelect);
			}
		}
		
		r = r.MoveRight(1.0f);
		
		if(GUIF.Button(r, "INTRO", 0, "Select"))
		{
			Game.PushSwitch(GameState.MenuIntro);
		}
						
		r = ScreenF.all.MiddleLeft(0.2f, 0.1f);
		
		GUISkinF.FontSize(GUI.skin, 20);
		if(GUIF.Button(r, "UPGRADES", 0, "Select"))
		{
			// The camera is placed directly at the hangar position before the upgrades state takes
			// over.
			target.hangarCamera.transform.position = target.
                                                    transform.
                                                    Find("CameraTargets/HangarDefaultPosition").position;
			
			target.hangarCamera.transform.rotation = target.
                                                  transform.
                                                  Find("CameraTargets/HangarDefaultPosition").rotation;
			
			Game.PushSwitch(GameState.MenuUpgrades);
		}
		
		r = r.Move(0, 1.2f);
		if(GUIF.Button(r, "SETTINGS", 0, "Select"))
		{
			Game.PushSwitch(GameState.MenuSettings);
		}
		
		r = r.MoveDown(1.2f);
		if(GUIF.Button(r, "GET CREDITS", 0, "Select"))
		{		
			Game.PushSwitch(GameState.MenuAd);
		}
		
		r = ScreenF.all.MiddleRight(0.2f, 0.1f);
		
		// Without an authenticated local user, both social buttons draw dimmed and do nothing when
		// pressed; the colour returns to white after them.
		if(!Social.Active.localUser.authenticated)
		{
			GUI.color = new Color(0.5f, 0.5f, 0.5f);
		}
		
		if(GUIF.Button(r, "ACHIEVEMENTS", 0, "Select") && Social.Active.localUser.authenticated)
		{
			Social.Active.ShowAchievementsUI();
		}
			
		r = r.Move(0, 1.2f);
		if(GUIF.Button(r, "LEADERBOARDS", 0, "Select") && Social.Active.localUser.authenticated)
		{
			Social.Active.ShowLeaderboardUI();
		}
		
		GUI.color = Color.white;
		
		r = r.MoveDown(1.2f);
		
		if(GUIF.Button(r, "STATISTICS", 0, "Select"))
		{		
			Game.PushSwitch(GameState.MenuStats);
		}

		GUI.color = Color.white;

		GUISkinF.FontSize(GUI.skin, 40);
		
		if(!Game.onOuya)
		{
			GUISkins.Switch("back");
			GUISkinF.FontSize(GUI.skin, 48);

			r = Game.screen.UpperLeft(0.15f, 0.15f);
			r.width = r.height;
			if(GUIF.Button(r, "<", 1, "Select"))
			{
				Game.PopReturn();
			}
		}

		// The hardware Back pops the menu even when the on-screen back button is hidden under
		// onOuya.
		if(InputWrapper.GUIGetButtonDown("Back"))
		{
			Game.PopReturn();
		}
	}
}
