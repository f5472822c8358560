/*
 * Shows the hangar hub: the mechanic's greeting sits above buttons that push the plane, aircraft,
 * headquarters, helicopter and ranger upgrade pages. While the state is active, the hangar camera
 * is enabled and its LerpsToTarget aims at the default hangar position each frame. Leaving the
 * state saves the game.
 */
using UnityEngine;

public class DaemonMenuUpgrades : State<Daemon> {
	public override void Enter() {
		MusicPlayer.Fade("Hangar");
		// If the camera was last heading for the helicopter or ranger spot, it is snapped to the
		// default position and rotation instead of gliding back from there.
		if(target.hangarCamera.GetComponent<LerpsToTarget>().target == target.transform.Find("CameraTargets/HangarHeliPosition")) {
			target.hangarCamera.transform.position = target.transform.Find("CameraTargets/HangarDefaultPosition").position;
			target.hangarCamera.transform.rotation = target.transform.Find("CameraTargets/HangarDefaultPosition").rotation;
		}
		if(target.hangarCamera.GetComponent<LerpsToTarget>().target == target.transform.Find("CameraTargets/HangarRangerPosition")) {
			target.hangarCamera.transform.position = target.transform.Find("CameraTargets/HangarDefaultPosition").position;
			target.hangarCamera.transform.rotation = target.transform.Find("CameraTargets/HangarDefaultPosition").rotation;
		}
		
		Ads.Hide();
	}
	
	public override void Exit() {
		Game.Save();
	}
	
	public override void Update() {
		target.hangarCamera.enabled = true;
		target.hangarCamera.GetComponent<LerpsToTarget>().target = target.transform.Find("CameraTargets/HangarDefaultPosition");
	}
	
	public override void OnGUI() {		
		GUISkins.Switch("hangar");
		
		Rect position = RectF.UpperLeft(Game.screen, 0.5f, 0.2f);
		
		GUISkinF.FontSize(GUI.skin, 22);
		GUIF.Box(position, new GUIContent("HEY DARLIN', HOW'S IT GOIN'?\nWHAT CAN I ENHANCE FOR YOU TODAY?\n", Resources.Load<Texture2D>("mechanicHead")));

		GUISkinF.FontSize(GUI.skin, 26);
		// A half-width cell under the greeting starts a column, each Move by 0 and 1 steps one
		// cell down, and BACK is the fourth cell.
		position = RectF.Move(RectF.UpperLeft(position, 0.5f, 1), 0, 1);
		if(GUIF.Button(position, "BUY PLANES", 1, "Select")) {
			Game.PushSwitch(GameState.MenuUpgradesPlanes);
		}
		
		position = RectF.Move(position, 0, 1);
		if(GUIF.Button(position, "AIRCRAFT\nUPGRADES", 1, "Select")) {
			Game.PushSwitch(GameState.MenuUpgradesTuning);
		}
		
		position = RectF.Move(position, 0, 1);	
		if(GUIF.Button(position, "HEADQUARTERS\nUPGRADES", 1, "Select")) {
			Game.PushSwitch(GameState.MenuUpgradesBase);
		}
		
		position = RectF.Move(position, 0, 1);
		if(GUIF.Button(position, "BACK", 1, "Select") || InputWrapper.GUIGetButtonDown("Back")) {
			Game.PopReturn();
		}

		// HELICOPTER and SUPER RANGER sit to the right of BACK in the same row.
		position = RectF.Move(position, 1, 0);
		if(GUIF.Button(position, "HELICOPTER\nUPGRADES", 1, "Select")) {
			Game.PushSwitch(GameState.MenuUpgradesHeli);
		}
		    
		position = RectF.Move(position, 1, 0);
		if(GUIF.Button(position, "SUPER RANGER\nUPGRADES", 1, "Select")) {
			Game.PushSwitch(GameState.MenuUpgradesRanger);
		}
	}
}
