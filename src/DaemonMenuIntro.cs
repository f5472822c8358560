/*
 * Plays the opening camera sequence. On entry the camera moves toward the first of three
 * IntroPoints children, and it switches target at 8.8 and at 17 seconds. After 24 seconds, or on
 * any tap, the state returns to the main menu.
 */
using UnityEngine;

public class DaemonMenuIntro : State<Daemon> {
	float time = 24;
	float timeout = 0;
	public GameObject cam;
	public SlowlyMovesBackFrom camControl;

	public Transform points;
	

	public static State<Daemon> instance = new Template();
	
	public override void Enter() {
		points = GameObject.Find("IntroPoints").transform;
		camControl = UnityF.Require<SlowlyMovesBackFrom>(cam);		
		camControl.rate = 0.12f;
		timeout = 0;
		MusicPlayer.Fade("Intro");
		cam.SetActive(true);

		camControl.ChangeTarget(points.GetChild(0));
	}
	
	public override void Exit() {
		cam.SetActive(false);
	}
	
	public override void Update() {
		float oldTimeout = timeout;
		timeout += Time.deltaTime;
		
		
		// Comparing the old and new times fires each switch exactly once, for example on the frame
		// that moves timeout from 8.7 to 8.9.
		if(timeout > 8.8 && oldTimeout < 8.8) {
			camControl.ChangeTarget(points.GetChild(1));
		}
		if(timeout > 17 && oldTimeout < 17) {
			camControl.ChangeTarget(points.GetChild(2));
		}
	
		if(timeout > time) {
			Game.PopReturn(GameState.Menu);
		}
	}
	
	public override void OnGUI() {			
		GUISkins.Switch("blank");
		if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty)) {
			Game.PopReturn(GameState.Menu);
		}
	}
}
