/*
 * Draws the store page, where real money buys credits and credits are exchanged for cash. Three
 * purchase buttons hand a product ID to Daemon.iapManager, and three exchange buttons call
 * Player.ConvertCredits through CreditsToCashButton. The bottom bars show the player's values,
 * which Update refreshes through GameUI each frame before OnGUI draws them.
 */
using UnityEngine;
using System.Text;

public class DaemonMenuIAP : State<Daemon> {
	int currentButton = 0;

	public override void Enter() {
		Ads.Hide();
	}
	
	public override void Exit() {		
	}
	
	public override void Update() {
		GameUI.UpdateValues();
	}
	
	public override void OnGUI() {
		GUISkins.Switch("iap");
		GUI.color = Color.white;
		GameUI.Blackout(Game.screen);
		

		GUISkinF.FontSize(GUI.skin, 24);
		
		Rect position = RectF.UpperLeft(Game.screen, 1, 0.2125f);
		StringBuilder builder = new StringBuilder();
		builder.Append("YOU CAN PURCHASE CREDITS WITH REAL MONEY.");
		builder.Append("\nPLANES CAN BE PURCHASED WITH CREDITS, AND CREDITS CAN");
		builder.Append("\nBE EXCHANGED FOR CASH, FUEL AND REPAIRS");	
		GUIF.Box(position, builder.ToString());
		
		// Move steps the rect in whole cells, so the header box sits directly below the text box.
		position = RectF.Move(position, 0, 1);
		GUISkinF.FontSize(GUI.skin, 42);
		GUIF.Box(position, "PURCHASE CREDITS WITH $$$");
		
		GUISkinF.FontSize(GUI.skin, 36);
		// A third-width cell one row further down becomes the first of the three purchase columns.
		position = RectF.UpperLeft(RectF.Move(position, 0, 1), 0.3333f, 1.0f);
		if(GUIF.Button(position, "100 CREDITS\n$0.99", 1, "Select")) {
			Daemon.iapManager.Purchase("sbsf_100credits");
		}
		
		position = RectF.Move(position, 1, 0);
		if(GUIF.Button(position, "500 CREDITS\n$2.99", 1, "Select")) {
			Daemon.iapManager.Purchase("sbsf_500credits");
		}
		
		position = RectF.Move(position, 1, 0);
		if(GUIF.Button(position, "1000 CREDITS\n$4.99", 1, "Select")) {
			Daemon.iapManager.Purchase("sbsf_1000credits");
		}

		// Stepping two cells left and one down returns to the first column of the next row, where
		// the exchange buttons go.
		position = RectF.Move(position, -2, 1);
		
		GUISkinF.FontSize(GUI.skin, 40);
		CreditsToCashButton(position, 10);
		position = RectF.Move(position, 1, 0);
		CreditsToCashButton(position, 100);
		position = RectF.Move(position, 1, 0);
		CreditsToCashButton(position, 1000);
		
		if(GUIF.Button(RectF.BottomCenter(Game.screen, 0.3333f, 0.15f), "BACK", 1, "Select") || InputWrapper.GUIGetButtonDown("Back")) {
			Game.PopReturn();
		}
		
		// The skin changes to bars only after every page button is drawn, so the store buttons
		// keep the iap skin.
		GUISkins.Switch("bars");
		GUISkinF.FontSize(GUI.skin, 16);
		GameUI.DrawLeftSide(RectF.BottomLeft(Game.screen, 0.3333f, 0.15f), false);
		GameUI.DrawRightSide(RectF.BottomRight(Game.screen, 0.3333f, 0.15f), false);	
	}
	
	/// <summary>
	/// The label shows Player.CREDIT_TO_CASH, the rate Player.ConvertCredits exchanges at.
	/// </summary>
	void CreditsToCashButton(Rect position, int credits) {
		if(GUIF.Button(position, "Exchange " + credits + "cr\nfor $" + StringF.Commify(credits * Player.CREDIT_TO_CASH), 1, "Select")) {
			Player.ConvertCredits(credits);
		}
	}
}
