/*
 * Runs while the pilot flies a level. Enter plays a sound and fires the start event, and Exit
 * fires the end event and reports water used. OnGUI draws the pilot portrait and HUD, plus drop
 * prompts when onOuya is set.
 */
using UnityEngine;

public class DaemonLevelPlaying : State<Daemon>
{
	public override void Enter()
	{
		SoundMaster.Play("Charge");
		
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
		GameUI.DrawPortrait(Game.pilot.GetImage());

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
	}
}
