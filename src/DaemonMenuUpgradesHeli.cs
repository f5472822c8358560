/*
 * Configures the shared upgrade page for the helicopter, naming its camera spot and its five
 * upgrades and setting instantTransition. It then extends the page's GUI with skin buttons and a
 * portrait.
 */
using UnityEngine;

public class DaemonMenuUpgradesHeli : DaemonMenuUpgradesPage {
	public DaemonMenuUpgradesHeli() {
		cameraPositionName = "HangarHeliPosition";
		instantTransition = true;
		upgradesToDraw = new string[] {
			"Falcon",
			"Falcon Time",
			"Falcon Fire Fighting",
			"Falcon Slurry",
			"Falcon Chems"			
		};
	}
	
	public override void OnGUI() {
		base.OnGUI();
		
		Rect buttonRect = RectF.BottomRight(Game.screen, 0.5f, 0.1f);
		
		GUISkinF.FontSize(GUI.skin, 20);
		if(Player.OwnsSkinPack1() == true) {
			int count = 3;
			buttonRect = RectF.Left(buttonRect, 0.3333f);
			for(int i = 0; i < count; i++) {
				// Owners of the skin pack get three buttons, SKIN #0 to SKIN #2, each of which
				// stores its index in the skin_heli stat.
				if(GUIF.Button(buttonRect, "SKIN #" + i, 1, "Select")) {
					Player.stats["skin_heli"] = i;
				}
				buttonRect = RectF.MoveRight(buttonRect);
			}
		}
		else {
			if(GUIF.Button(buttonRect, "PURCHASE SKIN PACK TO CHANGE SKINS", 1, "Select")) {
			}
		}
		
		
		Texture2D portrait = Resources.Load<Texture2D>("Bee");
		Texture2D background = Resources.Load<Texture2D>("portraitBackground");
		
		buttonRect = RectF.UpperRightSquare(ScreenF.Right(0.5f), 0.2f, false);
		
		
		// The background is drawn first, padded by 8, so the portrait is drawn on top of it.
		GUI.DrawTexture(RectF.Pad(buttonRect, 8f), background);
		GUI.DrawTexture(buttonRect, portrait);
	}
}
