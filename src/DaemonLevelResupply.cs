/*
 * Runs the resupply shop for fuel, retardant and hull repair. Each item button goes through
 * ConfirmPurchase, which asks Player.CanPurchaseSupplies and then opens either a confirmation
 * dialog or a message. OnGUI shows the message, the dialog or the shop grid in that priority, so
 * only one layer draws per frame. Its fields are static, so every instance shares them, as do
 * outside callers of ShowMessage.
 */
using UnityEngine;

public class DaemonLevelResupply : State<Daemon>
{
	/// <summary>
	/// Because these fields are static, dialog and message state persists between visits; Enter
	/// replaces only the slider.
	/// </summary>
	public static Slider slider;
	public static bool confirm;
	public static bool showMessage;
	public static string message = string.Empty;
	public static string str = string.Empty;

	public override void Enter()
	{
		slider = new Slider(Game.fullscreen);
		slider.SlideUp();
		
		target.mechanicSlider.SlideLeft();
	
		Ads.Hide();
	}

	public override void Exit()
	{
		slider.SlideDown();
	}

	public override void Update()
	{
		// Back leaves the shop from Update, whichever dialog layer OnGUI is showing.
		if(InputWrapper.GetButtonDown("Back"))
		{
			Game.PopReturn();
		}
	}

	public void ConfirmPurchase(string s)
	{
		// Result codes: 1 opens the confirm dialog for s, 0 means supplies are still too
		// plentiful, and -1 means there is not enough cash or credits. Any other value does
		// nothing.
		int cando = Player.CanPurchaseSupplies(s);
		
		if(cando == 1)
		{
			confirm = true;
			showMessage = false;
			str = s;
			return;
		}

		if(cando == 0)
		{
			ShowMessage("YOU DON'T NEED THAT YET-\nUSE UP MORE OF YOUR RESOURCES FIRST");
			return;
		}

		if(cando == -1)
		{
			ShowMessage("YOU DON'T HAVE ENOUGH CASH/CREDITS FOR THAT");
			return;
		}
	}

	public static void ShowMessage(string s)
	{
		message = s;
		showMessage = true;
		// Clearing confirm means that closing the message returns to the shop grid rather than to
		// a purchase dialog.
		confirm = false;
	}

	public static void Purchased(string s)
	{
		SoundMaster.Play(s);
	}

	public override void OnGUI()
	{
		if(showMessage)
		{
			if(GameUI.Message(Game.screen, message))
			{
				showMessage = false;
			}
			
			return;
		}
		
		if(confirm)
		{
			// The item name doubles as the lookup key for its price and currency strings.
			int choice = GameUI.ConfirmGUI(Game.screen, "Purchase "+str+"?\nCosts: "+Player.GetPriceString(str) + "\n" +Player.GetCurrencyString(str));
			if(choice == -1)
			{
				confirm = false;
			}
			
			if(choice == 1)
			{
				// Player performs the purchase; Purchased only plays a sound keyed by the same
				// item name.
				Player.PurchaseSupplies(str);
				Purchased(str);
			}
			
			return;
		}
		
		// The black full-screen texture is drawn only on frames without a message or dialog.
		GUI.DrawTexture(Game.fullscreen, Resources.Load<Texture2D>("blackPixel"));
		
		Rect r = Game.screen.UpperCenter(1.0f, 0.283305f);
		GUI.color = Color.white;
		
		GUISkins.Switch("resupply");
		GUISkinF.FontSize(GUI.skin, 40);
		GUIF.Box(r.UpperLeft(1.0f, 0.5f), "FUEL", Resources.Load<Texture2D>("iconFuel"));
		GUISkinF.FontSize(GUI.skin, 22);
		
		if(GUIF.Button(r.BottomLeft(0.3333f, 0.5f), GetContent("10 FUEL"), 1, "Select"))
		{
			ConfirmPurchase("10 FUEL");
		}
		
		if(GUIF.Button(r.BottomCenter(0.3333f, 0.5f), GetContent("50 FUEL"), 1, "Select"))
		{
			ConfirmPurchase("50 FUEL");
		}
		
		if(GUIF.Button(r.BottomRight(0.3333f, 0.5f), GetContent("100 FUEL"), 1, "Select"))
		{
			ConfirmPurchase("100 FUEL");
		}
		
		r = r.Move(0, 1); 
		
		GUISkinF.FontSize(GUI.skin, 40);
		GUIF.Box(r.UpperLeft(1.0f, 0.5f), "RETARDANT", Resources.Load<Texture2D>("iconWater"));
		GUISkinF.FontSize(GUI.skin, 22);
		
		if(GUIF.Button(r.BottomLeft(0.3333f, 0.5f), GetContent("100 WATER"), 1, "Select"))
		{
			ConfirmPurchase("100 WATER");
		}
		
		if(GUIF.Button(r.BottomCenter(0.3333f, 0.5f), GetContent("500 WATER"), 1, "Select"))
		{
			ConfirmPurchase("500 WATER");
		}
		
		if(GUIF.Button(r.BottomRight(0.3333f, 0.5f), GetContent("1000 WATER"), 1, "Select"))
		{
			ConfirmPurchase("1000 WATER");
		}
		
		r = r.Move(0, 1); 
		
		GUISkinF.FontSize(GUI.skin, 40);
		GUIF.Box(r.UpperLeft(1.0f, 0.5f), "REPAIR HULL", Resources.Load<Texture2D>("iconHull"));
		GUISkinF.FontSize(GUI.skin, 22);
		
		if(GUIF.Button(r.BottomLeft(1.0f, 0.5f), GetContent("HULL REPAIRED"), 1, "Select"))
		{
			ConfirmPurchase("HULL REPAIRED");
		}
		
		GUISkinF.FontSize(GUI.skin, 36);
		r = Game.screen.BottomCenter(0.3333f, 0.15f);
	
		if(GUIF.Button(r.UpperLeft(0.5f, 1.0f), "BACK", 1, "Select"))
		{
			Game.PopReturn();
		}
		
		GUISkinF.FontSize(GUI.skin, 22);
		if(GUIF.Button(r.UpperRight(0.5f, 1.0f), "GET MORE\nCREDITS", 1, "Select"))
		{
			Game.PushSwitch(GameState.MenuIAP);
		}
		
		GUISkins.Switch("bars");
		
		r = Game.screen.BottomLeft(1.0f, 0.15f);
		
		GameUI.DrawLeftSide(r.BottomLeft(0.3333f, 1.0f), false);
		GameUI.DrawRightSide(r.BottomRight(0.3333f, 1.0f), false);
	}
	
	/// <summary>
	/// Builds a two-line label, such as "10 FUEL" over its price, with an icon loaded from a
	/// resource named exactly like the item.
	/// </summary>
	public GUIContent GetContent(string str)
	{
		return new GUIContent(str+"\n"+Player.GetPriceString(str), Resources.Load<Texture2D>(str));
	}
}
