/*
 * The ranger counterpart of the piloted playing state. It fires the same start and end events and
 * the same water score report, but plays a different start sound. Its HUD draws the ranger
 * portrait after the common GUI and the onOuya drop prompts.
 */
using UnityEngine;

public class DaemonLevelPlayingRanger : State<Daemon>
{
	public override void Enter()
	{
		SoundMaster.Play("LETSDOTHISMOLEBEAR");
		
		Achievables.Event("OnPlayingStart");
	}

	public override void Exit()
	{
		Achievables.Event("OnPlayingEnded");
		
		Player.ReportScore("used_water");
	}

	public override void Update()
	{
	
	}

	public override void OnGUI()
	{

		GameUI.CommonLevelGUI();
		
		if(Game.onOuya)
		{
			GUISkins.Switch("deploy");
			if(Player.HasSlurry())
			{
				GUI.Box(Game.screen.TopLeft(0.4f, 0.1f), "PRESS U TO DROP SLURRY");
			}
			
			if(Player.HasChemicals())
			{
				GUI.Box(Game.screen.TopRight(0.4f, 0.1f), "PRESS A TO DROP CHEMICALS");
			}
		}
		
		GameUI.DrawPortrait(target.rangerPortrait);

		GameUI.CommonLevelGUI();
	}
}
