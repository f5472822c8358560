/*
 * Lists every statistic named in Player.statTranslator in a scrolling column with a Back button.
 * Enter creates a fresh Scroller and Update advances it. OnGUI feeds touch drag velocity from the
 * top 80% of the screen into the Scroller while drawing the rows through DrawStat.
 */
using UnityEngine;

public class DaemonMenuStats : State<Daemon> {
	public Vector2 scrollPos = Vector2.zero;

	
	public Scroller scroll;
	
	public override void Enter() {
		scroll = new Scroller();
	}
	
	public override void Exit() {		
	}
	
	public override void Update() {	
		scroll.Update();
	}
	
	public override void OnGUI() {
		GUISkins.Switch("statistics");
		GUISkinF.FontSize(GUI.skin, 30);
	
		
		BeginVertical("box", Height(Screen.height), Width(Screen.width));
		scroll.position = BeginScrollView(scroll, false, true, Height(Screen.height * 0.8f));
		
		foreach(string s in Player.statTranslator.Keys) {
			DrawStat(s);
		}
		
		EndScrollView();
		
		Rect sRect = new Rect(0, 0, Screen.width, Screen.height * 0.8f);
		scroll.velocity += InputF.TouchVelocity(sRect, 20);		

		
		if(Button("Back", Height(Screen.height *0.15f))) {
			Game.PopReturn();
		}
		
		EndVertical();
		
		
		if(InputWrapper.GUIGetButtonDown("Back")) {
			Game.PopReturn();
		}
	}
	
	public void DrawStat(string s) {
		float height = Screen.height * 0.15f;
		
		BeginHorizontal("box", Height(height));
		
		// A stat's icon is a texture resource named after its key, and rows without one show only
		// text.
		Texture2D tex = Resources.Load<Texture2D>(s);
		if(tex != null) {
			Label(tex, Width(height * 0.90f), Height(height * 0.9f));
		}
		
		Label(Player.statTranslator[s] + " : ");
		FlexibleSpace();
		Label(FloatF.Commify(Player.stats[s]));
		
		EndHorizontal();
	}
}
