/*
 * Draws the settings page and the Social sign-in flow. OnGUI shows one layer per frame, checked in
 * this order: the authenticating notice while waiting, the login failure notice, the login refusal
 * notice, the restart confirmation, and otherwise the main page. The main page has volume sliders,
 * a shadows or overscan control, sign-in or sign-out, and restart, credits and back buttons.
 * Pressing sign-in sets waiting and starts authentication, and its callback OnLoginResponse clears
 * waiting, then either records the login in PlayerPrefs or raises displayFail.
 */
using UnityEngine;

public class DaemonMenuSettings : State<Daemon> {
	public bool confirm = false;

	public bool displayFail = false;
	public bool waiting = false;
	public bool displayLoginRefusal = false;

	public override void Enter() {
		Ads.Hide();
	}
	
	public override void Exit() {		
	}
	
	public override void Update() {
		// The hardware Back button cancels an open confirm dialog and is used up for this frame, so
		// the OnGUI Back handling does not also leave the page.
		if(confirm == true && InputWrapper.GUIGetButtonDown("Back")) {
			confirm = !confirm;
		}
	}

	/// <summary>
	/// Runs when authentication reports back, and clears waiting in both cases so the notice goes
	/// away.
	/// </summary>
	public void OnLoginResponse(bool success) {
		waiting = false;
		if(success == true) {
			Debug.Log ("Login Successful");
			PlayerPrefs.SetInt("GPG_LoggedIn", 1);
		}
		else {
			Debug.Log("Login Failed");
			displayFail = true;
		}
	}


	public override void OnGUI() {
		Rect position = RectF.Move(RectF.BottomCenter(Game.screen, 0.3333f, 0.13f), 0, -1.5f);


		GUI.DrawTexture(Game.screen, target.background);
		GUISkinF.FontSize(GUI.skin, 40);

		if(waiting == true) {
			GUISkins.Switch("deploy");
			GUISkinF.FontSize(GUI.skin, 40);
			position = RectF.MiddleCenter(ScreenF.all, 0.8f, 0.8f);
			
			string dotDotDot = "AUTHENTICATING...";
			// PingPong runs from 0 to 6 and back, and the loop adds one dot for each whole step
			// started. A value of 2.5 gives three dots, so the count cycles between zero and six.
			for(int i = 0; i < Mathf.PingPong(Time.time * 1.3f, 6); i++) {
				dotDotDot = dotDotDot + ".";
			}
			dotDotDot += "\nPLEASE WAIT";
			GUIF.Box(position, dotDotDot);
		}
		else if(displayFail == true) {
			GUISkins.Switch("deploy");
			
			position = RectF.Upper(RectF.MiddleCenter(ScreenF.all, 0.8f, 0.8f), 0.8f);
			GUISkinF.FontSize(GUI.skin, 60);
			GUIF.Box(position, "LOGIN FAILED\n\nPLEASE CHECK YOUR\nINTERNET CONNECTION\nAND TRY AGAIN");
			position = RectF.MoveDown(RectF.Bottom(position, 0.25f));
			
			GUISkinF.FontSize(GUI.skin, 40);
			if(GUIF.Button(position, "OKAY")) {
				displayFail = false;
			}
		}
		else if(displayLoginRefusal == true) {
			
			GUISkins.Switch("deploy");
			
			position = RectF.Upper(RectF.MiddleCenter(ScreenF.all, 0.8f, 0.8f), 0.8f);
			GUISkinF.FontSize(GUI.skin, 60);
			GUIF.Box(position, "YOU MAY LOG IN AT ANY TIME\nFROM THE SETTINGS MENU");
			position = RectF.MoveDown(RectF.Bottom(position, 0.25f));
			
			GUISkinF.FontSize(GUI.skin, 40);
			if(GUIF.Button(position, "OKAY")) {
				// OKAY here both clears the notice and leaves for the main menu.
				Game.PushSwitch(GameState.Menu);
				displayLoginRefusal = false;
			}
		}
		else {		
			if(confirm == true) {
				int confirmAction = GameUI.ConfirmGUI(Game.screen, "REALLY RESTART?\nYOU WILL LOSE ALL PROGRESS.\nCREDITS YOU HAVE PURCHASED WILL BE REIMBURSED.");
				// ConfirmGUI returns -1 for cancel and 1 for confirm, and any other value keeps
				// the dialog open.
				if(confirmAction == -1) {
					confirm = false;
				}
				if(confirmAction == 1) {
					// The menu change is requested before progression is reset, and the early
					// return skips drawing the main page this frame.
					Game.PopReturn(GameState.Menu);
					Player.ResetProgression();
					confirm = false;
					return;
				}
				return;
			}

			GUISkins.Switch("deploy");
			GUIStyle trans = GUIStyleF.Clone(GUI.skin.button);
			
			trans.hover.background = null;
			GUISkins.Switch("default");
			GUISkinF.FontSize(GUI.skin, 40);
			
			GUIStyle normal = GUIStyleF.Aligned(GUI.skin.label, TextAnchor.MiddleCenter);		
			
			GUI.Box(RectF.Pad(RectF.Bottom(Game.screen, 0.6f), Screen.height * 0.02f), string.Empty, trans);

			position = RectF.MiddleLeft(Game.screen, 0.3333f, 0.075f);
			GUIF.Label(position, "SFX VOLUME", normal);
			position = RectF.MoveDown(position);
			Settings.soundVolume = GUI.HorizontalSlider(position, Settings.soundVolume, 0.0f, 1.0f);	
			
			position = RectF.Move(position, 2, -1);
			GUIF.Label(position, "MUSIC VOLUME", normal);
			position = RectF.MoveDown(position);
			// Music volume tops out at 0.5, which matches the clamp used for gamepad nudging
			// below.
			Settings.musicVolume = GUI.HorizontalSlider(position, Settings.musicVolume, 0.0f, 0.5f);
			
			position = RectF.Move(position, -1, -1);
			if(Game.onOuya == true) {
				GUIF.Label(position, "OVERSCAN", normal);
				position = RectF.MoveDown(position);
				Settings.overscanRatio = GUI.HorizontalSlider(position, Settings.overscanRatio, 0.05f, 0.000f);	
			}
			else {
				// Settings.custom stores shadows as a float, 1 for on and 0 for off.
				bool shadow = Settings.custom["shadows"] == 1f;
				
				position = RectF.MiddleCenter(position, 0.75f, 2);
				GUISkins.Switch("deploy");
				GUISkinF.FontSize(GUI.skin, 30);
				shadow = GUIF.ToggleButton(position, shadow, "SHADOWS");
				GUISkins.Switch("default");
				
				Settings.custom["shadows"] = shadow ? 1 : 0;
			}
			
			
			// When one of these controls has focus, the summed Horizontal and DPadH axes nudge its
			// value each frame and the value is then clamped. An axis sum of 1 adds 0.01 to the
			// sound volume per frame.
			if(GUI.GetNameOfFocusedControl() == "Control1") {
				Settings.soundVolume += (InputWrapper.GetAxis("Horizontal") + InputWrapper.GetAxis("DPadH")) * 0.01f;
				Settings.soundVolume = Mathf.Clamp(Settings.soundVolume, 0.0f, 1.0f);
			}
			else if(GUI.GetNameOfFocusedControl() == "Control2") {
				Settings.musicVolume += (InputWrapper.GetAxis("Horizontal") + InputWrapper.GetAxis("DPadH")) * 0.005f;
				Settings.musicVolume = Mathf.Clamp(Settings.musicVolume, 0.0f, 0.5f);
			}
			else if(GUI.GetNameOfFocusedControl() == "Control3" && Game.onOuya) {
				// Overscan moves opposite to the axis and is held between 0 and 0.05.
				Settings.overscanRatio -= (InputWrapper.GetAxis("Horizontal") + InputWrapper.GetAxis("DPadH")) * 0.0005f;
				Settings.overscanRatio = Mathf.Clamp(Settings.overscanRatio, 0.0f, 0.05f);
			}
			
		
			GUISkins.Switch("deploy");
			GUISkinF.FontSize(GUI.skin, 40);
			bool isLoggedIn = UnityEngine.Social.Active.localUser.authenticated;
			if(isLoggedIn == false) {
				float buttonTextSize = GUI.skin.box.fontSize * 1.5f;
				// The width keeps the sign-in image's 123 by 27 proportions at a height of 1.5
				// times the box font size. A 40 point font gives a button 60 high and about 273
				// wide.
				float width = buttonTextSize / 27 * 123;
				
				// The skin's button textures and border are saved here so they can be put back
				// after the sign-in button is drawn with its own images.
				Texture2D normalBackground = GUI.skin.button.normal.background;
				Texture2D hover = GUI.skin.button.hover.background;
				Texture2D active = GUI.skin.button.active.background;
				RectOffset border = new RectOffset(GUI.skin.button.border.left, GUI.skin.button.border.right, GUI.skin.button.border.top, GUI.skin.button.border.bottom);
				GUI.skin.button.normal.background = Resources.Load<Texture2D>("Red-signin_Long_base_44dp");
				GUI.skin.button.hover.background = Resources.Load<Texture2D>("Red-Red-signin_Long_hover_44dp");
				GUI.skin.button.active.background = Resources.Load<Texture2D>("Red-Red-signin_Long_press_44dp");
				
				// A zero-width rect marks the screen centre, and subtracting half the width
				// centres the button on it.
				position = RectF.Move(RectF.BottomCenter(Game.screen, 0f, 0.15f), 0, -1.75f);
				Rect signInButton = new Rect(position.x - width / 2, position.y, width, buttonTextSize);
				GUI.skin.button.border = new RectOffset(0, 0, 0, 0);
				if(GUIF.Button(signInButton, string.Empty)) {
					waiting = true;
					// Clears the opt-out flag before asking Social to authenticate the local user.
					PlayerPrefs.SetInt("GPG_DontLogIn", 0);
					UnityEngine.Social.Active.Authenticate (UnityEngine.Social.Active.localUser, (bool success) => OnLoginResponse(success));
				}
				// Restoring the skin keeps every later button that uses this skin from drawing
				// with the sign-in images.
				GUI.skin.button.normal.background = normalBackground;
				GUI.skin.button.hover.background = hover;
				GUI.skin.button.active.background = active;
				GUI.skin.button.border = border;
			}
			else {
				// Signs out, and the next start does not sign in again by itself.
				if(GUIF.Button(RectF.Move(RectF.BottomCenter(Game.screen, 0.75f, 0.15f), 0, -1.75f), "LOG OUT FROM GOOGLE", 1, "Select")) {
					GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
					PlayerPrefs.SetInt("GPG_LoggedIn", 0);
				}
			}
			
			// Opens the restart dialog.
			if(GUIF.Button(RectF.TopCenter(Game.screen, 0.3333f, 0.15f), "RESTART", 1, "Select")) {
				confirm = true;
			}
			
			if(GUIF.Button(RectF.MoveRight(RectF.BottomCenter(Game.screen, 0.3333f, 0.15f), 0.5f), "CREDITS", 1, "Select")) {
					Game.PushSwitch(GameState.MenuCredits);
			}
			
			if(GUIF.Button(RectF.MoveLeft(RectF.BottomCenter(Game.screen, 0.3333f, 0.15f), 0.5f), "BACK", 1, "Select") || InputWrapper.GUIGetButtonDown("Back")) {
				// Settings are saved here when leaving the page.
				Settings.Save();
				Game.PopReturn();
			}
		}
	}
}
