/*
 * Drives the pre-deployment planning screen for a ranger level as a State of Daemon. Enter builds
 * a sliding panel and starts a five-second timer when experience was earned. Update counts that
 * timer down, animates the panel while a level-up is pending, and toggles the quit prompt on Back.
 * OnGUI draws a single layer per frame, in this priority order: level transition, character
 * dialog, level-up box, quit confirmation, then the deploy screen.
 */
using UnityEngine;

public class DaemonLevelPlanningRanger : State<Daemon>
{
	/// <summary>
	/// When set, the quit-confirmation dialog replaces the deploy screen; Back in Update or the
	/// on-screen back button sets or toggles it.
	/// </summary>
	public bool confirm;
	public Slider slider;
	public float showExpTimeout;

	public override void Enter()
	{
		slider = new Slider(Game.fullscreen);
		slider.SlideUp();
		
		if(Combustable.earnedExp > 0)
		{
			showExpTimeout = 5.0f;
		}
		
		confirm = false;
	}

	public override void Exit()
	{

	}

	public override void Update()
	{
		if(!Game.CanClickAd())
		{
			Ads.Hide();
		}
		
		if(Game.showLevelTransition)
		{
			return;
		}
		
		if(Player.stats["has_heli"] == 1 && Game.levelIndex > 5)
		{
			Game.UpdateHeli();
		}
		
		// OnGUI shows the cash and experience gains only while this stays above zero.
		showExpTimeout -= Time.deltaTime;
		
		if(Player.justLeveled)
		{
			slider.Update();
		}
		
		if(InputWrapper.GetButtonDown("Back") && !CharacterDialog.main)
		{
			confirm = !confirm;
		}
	}

	public override void OnGUI()
	{
		if(Game.showLevelTransition)
		{
			return;
		}
		
		if(CharacterDialog.main)
		{
			return;
		}
		
		// When a dialog's showing flag is still set, it is cleared and nothing else is drawn for
		// this one frame.
		if(CharacterDialog.showing)
		{
			CharacterDialog.showing = false;
			return;
		}
		
		if(Player.justLeveled)
		{
			if(GameUI.DrawLevelUpBox(slider.slideIn.MiddleCenter(0.8f, 0.8f)))
			{
				Player.justLeveled = false;
			}
			
			return;
		}
		
		if(confirm)
		{
			// The fine is one percent of cash, so 2500 cash gives 25 before FloatF.Floor; the
			// prompt shows the same value that is passed to Game.ExitLevel.
			float penalty = FloatF.Floor(Player.stats["cash"] * 0.01f);
		
			int choice = GameUI.ConfirmGUI(Game.screen, "IF YOU QUIT\nYOU WILL FAIL THIS MISSION.\nYOU WILL BE FINED $"+penalty+".\nQUIT ANYWAY?", Resources.Load<Texture2D>("SergeantAngry"));
			if(choice == -1)
			{
				confirm = false;
			}
			
			if(choice == 1)
			{
				Game.ExitLevel(penalty);
			}
		}
		else
		{
			GUISkins.Switch("deploy");
			GUISkinF.FontSize(GUI.skin,20);
			
			Rect r = Game.screen.BottomLeft(0.2f, 0.1f).Move(0, -2);
			string deploymsg = "DEPLOY";
			
			if(Player.CanDeployRanger())
			{
				if(Player.GetValorCost() > 0)
				{
					deploymsg += "\n(USES "+Player.GetValorCost()+" VALOR)"; 
				}
				
				else
				{
					deploymsg += "\n(FREE - TUTORIAL)";
				}
			}
			
			else if(!Player.HasEnoughValorToDeploy())
			{
				// This label appears only when deployment is blocked for lack of valor; any other
				// block keeps the plain DEPLOY label.
				deploymsg = "NEED MORE VALOR\nDEPLOY IN "+Player.TimeTillRevalor();
			}
			
			if(GUIF.Button(r, deploymsg) || InputWrapper.GUIGetButtonDown("Select"))
			{
				// The button and Select draw and respond in every case, but they deploy only when
				// deployment is allowed.
				if(Player.CanDeployRanger())
				{
					Game.DeployRanger();
				}
			}
			
			r = Game.screen.UpperLeft(0.3333f, 0.15f);
			r.width = r.height;
			
			GUISkins.Switch("back");
			
			if(!Game.onOuya)
			{
			GUISkinF.FontSize(GUI.skin,48);

			if(GUIF.Button(r, "<"))
			{
				confirm = true;
			}
			}
			
			GameUI.CommonLevelGUI();
			
			if(showExpTimeout > 0)
			{
				GameUI.DrawCashEXPGains();
			}
			
			r = GameUI.DrawPortrait(target.rangerPortrait);
			
			GUISkins.Switch("blank");
			// The invisible button over the portrait zeroes the earned experience and cash, then
			// pops back a state.
			if (GUI.Button(r, string.Empty))
			{
				Combustable.earnedExp = 0;
				Combustable.earnedCash = 0;
				Game.PopReturn();
			}
		}
	}
}
