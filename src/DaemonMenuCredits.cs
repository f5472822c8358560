/*
 * Shows a full-screen credits image with a BACK button, and either that button or the Back input
 * pops to the previous state. Ads are hidden on entry.
 */
using UnityEngine;

public class DaemonMenuCredits : State<Daemon> {
	public override void Enter() {
		Ads.Hide();
	}

	public override void Exit() {		
	}

	public override void Update() {
	}

	public override void OnGUI() {

		GUI.DrawTexture(Game.screen, target.creditsBackground);
		GUISkinF.FontSize(GUI.skin, 40);
		if(GUIF.Button(RectF.BottomRight(Game.screen, 0.3333f, 0.15f), "BACK", 1, "Select") || InputWrapper.GUIGetButtonDown("Back")) {
			Game.PopReturn();
		}
	}

	public override void OffGUI() {
	}
}
