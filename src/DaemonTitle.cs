/*
 * Drives the title screen, which puts an optional Google Play Games sign-in before the main menu.
 * Enter reads the GPG_LoggedIn and GPG_DontLogIn PlayerPrefs flags and loads the sign-in button
 * textures. OnGUI shows one panel, tested in this order: the authenticating box while `waiting`,
 * the failure box, the sign-in prompt, the refusal notice, and otherwise PLAY and QUIT. PLAY goes
 * straight to the menu if already authenticated or sign-in was refused, signs in silently if the
 * player signed in before, and otherwise opens the prompt. Social.Active.Authenticate calls
 * OnLoginResponse, which clears `waiting` and then either records the login and opens the menu or
 * raises the failure box.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class DaemonTitle : State<Daemon> {

    /// <summary>
    /// Shared instance used to refer to this state.
    /// </summary>
    public static State<Daemon> instance = new DaemonTitle();
    

    /// <summary>
    /// Set by a failed login; OKAY clears it and goes on to the menu anyway.
    /// </summary>
    public bool displayFail;
    /// <summary>
    /// True from the Authenticate call until OnLoginResponse runs; it takes priority over every
    /// other panel.
    /// </summary>
    public bool waiting;
    public bool displayLogin = false;
    public bool displayLoginRefusal = false;
    /// <summary>
    /// Mirrors GPG_LoggedIn; when true, PLAY authenticates without showing the prompt.
    /// </summary>
    public bool stayLoggedIn = false;
    /// <summary>
    /// Mirrors GPG_DontLogIn; when true, PLAY skips sign-in entirely.
    /// </summary>
    public bool loginRefused = false;
    


    public Texture2D gpgSignInButton;
    public Texture2D gpgSignInButtonHover;
    public Texture2D gpgSignInButtonDown;

    public override void Enter(){
        Ads.Hide();
        // If a key is missing, the field keeps its current value instead of being reset.
        if(PlayerPrefs.HasKey("GPG_LoggedIn")){
            stayLoggedIn = PlayerPrefs.GetInt("GPG_LoggedIn")>0;
        }
        if(PlayerPrefs.HasKey("GPG_DontLogIn")){
            loginRefused = PlayerPrefs.GetInt("GPG_DontLogIn")>0;
        }
        
        gpgSignInButton = Resources.Load<Texture2D>("Red-signin_Long_base_44dp");
        gpgSignInButtonHover = Resources.Load<Texture2D>("Red-Red-signin_Long_hover_44dp");
        gpgSignInButtonDown = Resources.Load<Texture2D>("Red-Red-signin_Long_press_44dp");
        
	}
    
    public override void Exit(){
		
	}
    
    public override void Update(){
        
    }
    
    /// <summary>
    /// Success persists GPG_LoggedIn so later PLAY presses sign in without the prompt.
    /// </summary>
    public void OnLoginResponse(bool success ){
        waiting = false;
        if(success){
            Debug.Log("Login Successful");
            PlayerPrefs.SetInt("GPG_LoggedIn", 1);
            stayLoggedIn = true;
            Game.PushSwitch(GameState.Menu);
        }else{
            Debug.Log("Login Failed");
            displayFail = true;
        }
    }
    
    public override void OnGUI(){
    
        GUI.DrawTexture(Game.screen,target.titleBackground);
        
        Rect r = RectF.Move(RectF.BottomCenter(Game.screen,0.3333f, 0.13f),0,-1.5f);
        GUISkinF.FontSize(GUI.skin,40);
        
        
        if(waiting){
            GUISkins.Switch("deploy");
            GUISkinF.FontSize(GUI.skin,40);
			r = RectF.MiddleCenter(ScreenF.all,0.8f,0.8f);
            string s = "AUTHENTICATING...";
            // PingPong sweeps 0 to 6 and back, and the loop adds a dot for each integer below that
            // value. Example: a value of 2.4 adds three dots.
            for(int i=0;i<Mathf.PingPong(Time.time*1.3f,6f);i++){
                s+=".";
            }
            s+="\nPLEASE WAIT";
			GUIF.Box(r,s);
        }else
        if(displayFail){
			
			GUISkins.Switch("deploy");
			r = RectF.Upper(RectF.MiddleCenter(ScreenF.all,0.8f,0.8f),0.8f);
            GUISkinF.FontSize(GUI.skin,60);
			GUIF.Box(r,"LOGIN FAILED\n\nPLEASE CHECK YOUR\nINTERNET CONNECTION\nAND TRY AGAIN");
			r = RectF.MoveDown(RectF.Bottom(r,0.25f));
            GUISkinF.FontSize(GUI.skin,40);
            if(
				GUIF.Button(r,"OKAY")){
                displayFail =false;
                Game.PushSwitch(GameState.Menu);
            }
        }else
        if(displayLogin){
            
            GUISkins.Switch("deploy");
            // The box alignment is saved here and restored at the end of this branch, because the
            // skin is shared.
            TextAnchor alignment = GUI.skin.box.alignment;
            GUI.skin.box.alignment = TextAnchor.UpperCenter;
            r = RectF.Upper(RectF.MiddleCenter(ScreenF.all,0.8f,0.8f),0.8f);
            GUISkinF.FontSize(GUI.skin,40);
            GUI.Box(r,"WOULD YOU LIKE TO SIGN IN\nTO GOOGLE GAMES SERVICES?\nTHIS ENABLES FEATURES LIKE\nLEADERBOARDS AND ACHIEVEMENTS");
            
            
            
            // The sign-in button is 1.5 times the box font size tall.
            float buttonTextSize = GUI.skin.box.fontSize*1.5f;
            // Keeps the sign-in image's aspect ratio at 123 wide by 27 high. Example: font size 40
            // gives buttonTextSize = 60 and width about 273.
            float width = buttonTextSize/27*123;
            // Saves the button backgrounds and a copy of the border so they can be put back after
            // the image button. Without this, the NO button and later GUI would use the sign-in
            // images.
            Texture2D normalBackground = GUI.skin.button.normal.background;
            Texture2D hover = GUI.skin.button.hover.background;
            Texture2D active = GUI.skin.button.active.background;
            RectOffset border = new RectOffset(GUI.skin.button.border.left,GUI.skin.button.border.right,GUI.skin.button.border.top,GUI.skin.button.border.bottom);
            GUI.skin.button.normal.background = gpgSignInButton;
            GUI.skin.button.hover.background = gpgSignInButtonHover;
            GUI.skin.button.active.background = gpgSignInButtonDown;
            
            
            // Centred horizontally, with its top three button heights above the panel's bottom.
            // Example: a height of 60 puts the top 180 above the bottom.
            r = new Rect(
                r.x+r.width/2-width/2,
                r.y+r.height-buttonTextSize*3,
                width,
                buttonTextSize
            );
			// A zero border lets the sign-in image stretch across the whole button.
			GUI.skin.button.border = new RectOffset(0,0,0,0);
			if(
				GUIF.Button(r, string.Empty
				)
			){
				// `waiting` switches the screen to the authenticating box from the next GUI pass
				// until the callback arrives.
				waiting = true;
				displayLogin = false;
                PlayerPrefs.SetInt("GPG_DontLogIn", 0);
                loginRefused = false;
				Social.Active.Authenticate(Social.Active.localUser, OnLoginResponse);
			}
            
            
            // NO sits 1.25 button heights below the sign-in button.
            r = RectF.MoveDown(r,1.25f);
            
			
			GUI.skin.button.normal.background = normalBackground;
            GUI.skin.button.hover.background = hover;
            GUI.skin.button.active.background = active;
            
			GUI.skin.button.border = border;
			
			
			
			
			
			
			// Refusing persists GPG_DontLogIn, clears GPG_LoggedIn and shows the notice about
			// signing in from settings.
			if( GUIF.Button(r, "NO") ){
                PlayerPrefs.SetInt("GPG_DontLogIn", 1);
                loginRefused = true;
                
                PlayerPrefs.SetInt("GPG_LoggedIn", 0);
                stayLoggedIn = false;
                
                displayLoginRefusal = true;
                displayLogin = false;
			}
            
            
            
            GUI.skin.box.alignment = alignment;
            
        }else
        if(displayLoginRefusal){
			
			GUISkins.Switch("deploy");
			r = RectF.Upper(RectF.MiddleCenter(ScreenF.all,0.8f,0.8f),0.8f);
            GUISkinF.FontSize(GUI.skin,60);
			GUIF.Box(r,"YOU MAY LOG IN AT ANY TIME\nFROM THE SETTINGS MENU");
			r = RectF.MoveDown(RectF.Bottom(r,0.25f));
            GUISkinF.FontSize(GUI.skin,40);
            if(
				GUIF.Button(r,"OKAY")){
                Game.PushSwitch(GameState.Menu);
                displayLoginRefusal = false;
            }
        }else{
            r = RectF.MoveUp(RectF.BottomLeft(Game.screen, 0.3333f, 0.13f),0.1f);
            if(GUIF.Button(r,"PLAY",1,"Select")){
                // Already signed in or refused goes straight on; a previous sign-in retries
                // silently; otherwise the player is asked.
                if(Social.Active.localUser.authenticated || loginRefused){
                    Game.PushSwitch(GameState.Menu);
                }else
                if(stayLoggedIn){
                    waiting = true;
                    Social.Active.Authenticate(Social.Active.localUser, OnLoginResponse);
                }else{
                    displayLogin = true;
                }
                
            }
            
            r = RectF.MoveUp(RectF.BottomRight(Game.screen, 0.3333f, 0.13f),0.1f);
            // The Back input also quits from this screen.
            if(GUIF.Button(r,"QUIT",1,"Select") || InputWrapper.GUIGetButtonDown("Back")){
                Application.Quit();
            }
        }
    }
}
