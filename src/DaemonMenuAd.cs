/*
 * Shows a menu page that offers credits for watching a rewarded video, with buttons to go back,
 * open the credit store or start the video. OnGUI draws a failure notice once timeout passes 20,
 * then draws the normal page through NormalGUI. LoadAd and AdLoaded both zero timeout and toggle
 * loadingAd, and the normal page is not drawn while loadingAd is set. A finished video reaches
 * HandleShowResult, which records the view with Game and grants creditReward credits.
 */
using UnityEngine;

public class DaemonMenuAd : State<Daemon> {
	public bool loadingAd = false;
	public float timeout = 0;

	public string title = "WATCH A VIDEO AND EARN CREDITS!";
	/// <summary>
	/// NormalGUI fills the {0} placeholder with creditReward.
	/// </summary>
	public string description = "Watch a quick video and earn {0} credits!\nLimit one per hour.";
	public int creditReward = 25;

	public override void Enter() {
	}

	
	public override void Update() {
	}
	

	public override void OnGUI() {
		GUISkins.Switch("deploy");
		GUISkinF.FontSize(GUI.skin, 35);
		
		
		if(loadingAd == true) {

		}
		else {
			// The OKAY button only zeroes timeout, which hides this notice on the next frame, and
			// the normal page is still drawn beneath it.
			if(timeout > 20) {
				GUI.color = Color.red;
				GUIF.Box(ScreenF.all, "AD LOAD FAILED!");
				if(GUI.Button(RectF.Bottom(ScreenF.all, 0.2f), "OKAY")) {
					timeout = 0;
				}
			}
			
			NormalGUI();		
		}
	}
	
	public void LoadAd() {
		timeout = 0;
		loadingAd = true;		
	}

	public void AdLoaded() {
		loadingAd = false;
		timeout = 0;
	}

	public void NormalGUI() {
		Rect position = RectF.Upper(ScreenF.all, 0.8f);
		GUIStyle style = GUIStyleF.FontSize(GUIStyleF.Aligned(GUI.skin.label, TextAnchor.UpperCenter), 58);
		GUIStyle descriptionLabel = GUIStyleF.FontSize(GUIStyleF.Aligned(GUI.skin.label, TextAnchor.UpperLeft), 20);

		GUI.Box(position, string.Empty);
		position = RectF.Shift(position, 0, 32);
		GUI.Label(position, title, style);
		position = RectF.Shift(position, 32, Screen.height * 0.1f);
		GUI.Label(position, string.Format(description, creditReward), descriptionLabel);

		
		// The bottom fifth of the screen is split into three equal columns, and each MoveRight
		// steps BACK's rect to the middle column and then the right one.
		position = RectF.Left(RectF.Bottom(ScreenF.all, 0.2f), 0.33333334f);
		if(GUIF.Button(position, "BACK", 1, "Select")) {
			Game.PopReturn();
		}
		
		position = RectF.MoveRight(position);		
		if(GUIF.Button(position, "PURCHASE\nCREDITS", 1, "Select")) {
			Game.PushSwitch(GameState.MenuIAP);
		}
		
		position = RectF.MoveRight(position);
		GUISkinF.FontSize(GUI.skin, 25);
		
		string adText = string.Empty;
		if(UnityEngine.Advertisements.Advertisement.IsReady() == true) {
			adText = "ALRIGHT!\nWATCH VIDEO";
			
			GUI.color = new Color(0.6f, 1, 0.6f);
		
			if(Game.CanClickAd() == false) {
				adText = "REWARD WAIT TIME: " + Game.TimeTillNextAdClick();
			}			
		}
		else {
			adText = "WAITING...";
		}
		
		if(GUIF.Button(position, adText, 1, "Select")) {
			// Both checks are repeated at click time because the button stays clickable while its
			// label shows a wait time or WAITING....
			if(Game.CanClickAd() == true && UnityEngine.Advertisements.Advertisement.IsReady() == true) {
				UnityEngine.Advertisements.Advertisement.Show(new UnityEngine.Advertisements.ShowOptions {resultCallback = HandleShowResult});
			}
		}
		
		if(InputWrapper.GUIGetButtonDown("Back")) {
			Game.PopReturn();
		}
	}

	void HandleShowResult (UnityEngine.Advertisements.ShowResult result) {
		// A video that is skipped or fails gives no credits and is not recorded.
		if (result == UnityEngine.Advertisements.ShowResult.Finished) {
			Game.AdClicked();
			Player.AddCredits(creditReward);
		}
	}
}
