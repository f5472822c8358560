/*
 * Runs the level picker. On entry it selects the level that matches the player's highest progress
 * and centres the camera on it. Each frame it then draws the level markers, the selected level's
 * details and an enter button. Horizontal input steps the selection and refocuses the camera, and
 * vertical input deselects or restores a remembered selection.
 */
using UnityEngine;

public class DaemonMenuLevelSelect : State<Daemon> {
	public override void Enter() {
		// The stat is a float, so it is floored to an index; for example, 3.0 selects index 3.
		TapToSelectLevel.Select(Mathf.FloorToInt(Player.stats["highestprogress"]));
		TapToSelectLevel.FocusCameraOnSelection();

		Ads.Hide();
	}
	
	public override void Exit() {		
	}
	
	public override void Update() {
	}
	
	public override void OnGUI() {
		foreach(TapToSelectLevel t in TapToSelectLevel.levelObjects) {
			t.DoOnGUI();
		}
		
		GUI.color = Color.white;
		GUISkins.Switch("deploy");
		GUISkinF.FontSize(GUI.skin, 40);
		
		if(GUIF.Button(RectF.BottomLeft(Game.screen, 0.3333f, 0.2f), "BACK") || InputWrapper.GUIGetButtonDown("Back")) {
			Game.PopReturn();
		}
		
		string text = "LEVEL SELECT\nTOUCH AND DRAG TO SCROLL\nTAP A LEVEL TO SELECT IT";
		LevelData selectedLevelData = TapToSelectLevel.SelectedLevel();
		Rect position = RectF.BottomCenter(Game.screen, 0.3333f, 0.2f);
		if(selectedLevelData != null) {	
			GUISkins.Switch("levelSelect");
			GUISkinF.FontSize(GUI.skin, 20);
			selectedLevelData.Draw(position);
			
			bool unlocked = selectedLevelData.unlocked;
			
			if(unlocked == true) {
				GUI.color = Color.white;
				text = "ENTER";
			}
			else {
				GUI.color = Color.gray;
				text = "LOCKED";
			}		
			
			GUISkins.Switch("deploy");
			GUISkinF.FontSize(GUI.skin, 40);
			// Even a level unlocked by progress is refused when the game is not purchased and
			// Game.CanPlayLevel rejects its index. Clearing unlocked here stops the button below
			// from starting that level.
			if(Game.purchased == false && Game.CanPlayLevel(TapToSelectLevel.selectedIndex) == false) {
				unlocked = false;
				GUISkins.Switch("levelSelect");
				GUI.color = new Color(1, 0.3f, 0.3f);
				GUI.contentColor = Color.red;
				text = "LOCKED\nPLEASE SUPPORT OUR GAME\nUNLOCK ALL LEVELS BY BUYING CREDITS\nOR ONE AT A TIME BY COMPLETING OFFERS";
				GUISkinF.FontSize(GUI.skin, 16);
			}
		
			// The Select input also triggers this, but a new level starts only if unlocked is
			// still true.
			if(GUIF.Button(RectF.BottomRight(Game.screen, 0.3333f, 0.2f), text, 1, "Select") || InputWrapper.GUIGetButtonDown("Select")) {			
				if(unlocked == true) {
					Game.NewLevel(TapToSelectLevel.selected.index);
				}
			}
			// Resets the content colour that the refused branch set, so later GUI is not drawn
			// red.
			GUI.contentColor = Color.white;
		}
		else {
			if(Game.onOuya == true) {
				text = "LEVEL SELECT\nPRESS THE LEFT STICK LEFT OR RIGHT TO SELECT LEVELS\nPRESS O TO ENTER THAT LEVEL";
			}
			GUIF.Box(position, text);
		}
			
		if(InputWrapper.GUIGetAxisDown("DPadH") ||
		   InputWrapper.GUIGetAxisDown("Horizontal")) {
			TapToSelectLevel.SelectNext();
			
			TapToSelectLevel.FocusCameraOnSelection();
		}
		if(InputWrapper.GUIGetAxisUp("DPadH") ||
		   InputWrapper.GUIGetAxisUp("Horizontal")) {
			TapToSelectLevel.SelectPrevious();
			
			TapToSelectLevel.FocusCameraOnSelection();
		}
		
		if(InputWrapper.GUIGetAxisDown("DPadV") ||
		   InputWrapper.GUIGetAxisDown("Vertical")) {
			TapToSelectLevel.Deselect();
		}
		else if(InputWrapper.GUIGetAxisUp("DPadV") ||
		   InputWrapper.GUIGetAxisUp("Vertical")) {
			TapToSelectLevel.SelectMemory();
		}
	}
}
