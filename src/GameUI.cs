/*
 * Draws the game's HUD, level-end screen and modal prompts with Unity's immediate-mode GUI, and
 * smooths the displayed player stats through Spring objects. Init must run before Update,
 * UpdateValues or any draw method, because it builds every spring from Player.stats and loads the
 * textures the draw methods use. The draw methods read spring values rather than raw stats, so the
 * numbers can animate toward their targets. Several draw methods change GUI.skin, font size or
 * GUI.color and leave them changed, which later draws in the same GUI pass inherit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class GameUI {
	public static Spring fuelSpring;
	public static Spring valorSpring;
	public static Spring waterSpring;
	public static Spring hullSpring;
	public static Spring expSpring;
	public static Spring cashSpring;
	public static Spring creditSpring;
	
	//textures
	public static Texture2D portrait;
	
	public static Dictionary<string, string> upgradeDescriptions;
	
	public static Texture2D blackPixel;
	public static Texture2D mechanic;
	public static Texture2D log;
	public static Texture2D fuelCell;
	public static Texture2D valorCell;
	public static Texture2D hullCell;
	public static Texture2D waterCell;
	public static Texture2D expCell;
	public static Texture2D pixel;
	public static Texture2D chemicalPip;
	public static Texture2D slurryPip;
	public static Texture2D portraitBackground;
	
	public static void Init () {
		// The four meters are given 5 as the second Spring argument, while exp, cash and credits
		// are given 12.
		fuelSpring =   new Spring(Player.stats["fuel"], 5);
		valorSpring =  new Spring(Player.stats["valor"], 5);
		waterSpring =  new Spring(Player.stats["water"], 5);
		hullSpring =   new Spring(Player.stats["hull"], 5);
		expSpring =    new Spring(Player.stats["exp"], 12);
		cashSpring =   new Spring(Player.stats["cash"], 12);
		creditSpring = new Spring(Player.stats["credits"], 12);
		
		// The dictionary is rebuilt empty on every Init.
		upgradeDescriptions = new Dictionary<string, string>();
		TextAsset file = Resources.Load<TextAsset>("upgradeDescriptions");
		
		blackPixel =  Resources.Load<Texture2D>("blackPixel");
		mechanic = Resources.Load<Texture2D>("mechanic");
		log = Resources.Load<Texture2D>("log");
		fuelCell = Resources.Load<Texture2D>("fuelCell");
		valorCell = Resources.Load<Texture2D>("valorCell");
		hullCell = Resources.Load<Texture2D>("hullCell");
		waterCell = Resources.Load<Texture2D>("waterCell");
		expCell = Resources.Load<Texture2D>("expCell");
		pixel =  Resources.Load<Texture2D>("pixel");	
		chemicalPip = Resources.Load<Texture2D>("chemicalPip");
		slurryPip = Resources.Load<Texture2D>("slurryPip");	
		portraitBackground = Resources.Load<Texture2D>("portraitBackground");	
	}
	
	/// <summary>
	/// Only the four meter springs get the live stat here. The exp, cash and credit springs are
	/// updated without a value, so new totals reach them only through UpdateValues or Init.
	/// </summary>
	public static void Update () {
		fuelSpring.Update(Player.stats["fuel"]);
		valorSpring.Update(Player.stats["valor"]);
		hullSpring.Update(Player.stats["hull"]);
		waterSpring.Update(Player.stats["water"]);
		expSpring.Update();
		cashSpring.Update();
		creditSpring.Update();
	}
	public static void UpdateValues () {
		fuelSpring.Update(Player.stats["fuel"]);
		valorSpring.Update(Player.stats["valor"]);
		hullSpring.Update(Player.stats["hull"]);
		waterSpring.Update(Player.stats["water"]);
		expSpring.Update(Player.stats["exp"]);
		cashSpring.Update(Player.stats["cash"]);
		creditSpring.Update(Player.stats["credits"]);
	}
	
	public static void Blackout (Rect area) {
		GUI.DrawTexture(area, blackPixel);
	}
	
	/// <summary>
	/// Returns true only on the GUI pass where the message is dismissed. Player.justLeveled is
	/// cleared at that moment, so callers can use the flag to decide whether to keep showing the
	/// box.
	/// </summary>
	public static bool DrawLevelUpBox (Rect area) {
		GUISkins.Switch(string.Empty);
		bool returnValue = Message(area, "YOU LEVELED UP!\nYOU ARE NOW Lv. " + StringF.Format(Player.stats["level"],0) + "\nALL RESOURCES REFILLED!");
		if (returnValue) { Player.justLeveled = false; }
		return returnValue;
	}
	
	//usage:
	//int select = GameUI.ConfirmGUI(Game.screen, "You don't have enough $ to repair.\nWould you like to buy more chemicals?");
	//if (select == -1) do stuff...
	//if (select == 1) do other stuff...
	public static int ConfirmGUI (Rect area, string str) {
		return ConfirmGUI(area, str, null);
	}
	/// <summary>
	/// Blacks out the whole area, puts the prompt in the top half and the choice buttons in the
	/// bottom half. Like all immediate-mode GUI here, it must be called on every GUI pass until a
	/// nonzero result comes back.
	/// </summary>
	public static int ConfirmGUI (Rect area, string str, Texture2D tex) {
		GUI.skin = GUISkins.Get("confirm");
		
		GUISkinF.FontSize(GUI.skin, 36);
		Blackout(area);
		
		if (tex == null) GUIF.Box(RectF.UpperLeft(area, 1, 0.5f), str);
		else GUIF.Box(RectF.UpperLeft(area, 1, 0.5f), str, tex);
		
		return ConfirmGUISelection(area);
	}
	
	/// <summary>
	/// Returns 0 on passes without a click. If both buttons report a click in one pass, Yes wins,
	/// because it is checked last.
	/// </summary>
	public static int ConfirmGUISelection (Rect area) {
		int returnVal = 0;
		
		GUISkinF.FontSize(GUI.skin, 48);
		
		if (GUIF.Button(RectF.BottomLeft(area, 0.5f, 0.5f), "No", 1, "Select")) returnVal = -1;
		if (GUIF.Button(RectF.BottomRight(area, 0.5f, 0.5f), "Yes", 1, "Select")) returnVal = 1;
		
		return returnVal;
	}
	
	/// <summary>
	/// Builds a label such as "TANK\nLV 3 / 10" for name Tank, level 3 and maxLevel 10. When
	/// maxLevel is 0 or less, the " / max" part is left out. The icon is loaded from Resources by
	/// the upgrade's name on every call.
	/// </summary>
	public static bool DrawUpgrade (Rect area, Upgrade upgrade) {
		string str = upgrade.name + "\nLv " + upgrade.level;
		if (upgrade.maxLevel > 0) str += " / " + upgrade.maxLevel;
		
		return GUIF.Button(
			area, 
			new GUIContent(str.ToUpper(), Resources.Load<Texture2D>(upgrade.name)), 
			1, "Select"
		);
	}
	
	public static void DrawUpgradeDetails (Rect area, Upgrade upgrade) {
		GUI.Box(area, upgrade.ToString());
	}
	
	public static void DrawMechanic (Rect area) {
		Rect squareArea = area;
		// Keeps the area's height and sets the width to 0.8 times the height before moving the
		// rect.
		squareArea.width = squareArea.height * 0.8f;
		squareArea = RectF.Move(squareArea, -1, 0);
		GUI.DrawTexture(squareArea, mechanic);
	}
	
	public static bool Message (string str) {
		return Message(Game.screen, str);
	}
	
	/// <summary>
	/// Unlike ConfirmGUI, this draws no blackout behind the text. The Back input dismisses the
	/// message just as clicking OKAY does.
	/// </summary>
	public static bool Message (Rect area, string str) {
		GUI.skin = GUISkins.Get("confirm");
		GUISkinF.FontSize(GUI.skin, 48);
		
		GUIF.Box(RectF.UpperLeft(area, 1, 0.5f), str);
		GUISkinF.FontSize(GUI.skin, 72);
		
		if (GUIF.Button(RectF.BottomLeft(area, 1, 0.5f), "OKAY", 1, "Select") || InputWrapper.GetButtonDown("Back")) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Draws nothing and returns false unless the game is in the LevelCompleted state. It returns
	/// true only on the pass where NEXT LEVEL is clicked, after Game.NextLevel has already been
	/// called.
	/// </summary>
	public static bool DrawLevelCompletion (Rect a, LevelData level, float percentage) {
		if (Game.state != GameState.LevelCompleted) return false;
		
		Rect globe = RectF.Move(a, 0, 0.1f);
		
		Rect buttonRect = RectF.BottomLeft(globe, 0.5f, 0.2f);
		
		// A percentage of 1.3 is clamped to 1, so both the bar and the label stop at full.
		float p = Mathf.Clamp01(percentage);
		string str;
		
		bool nextLevel = false;
		
		// A finished level needs room for a third button, so each button takes a third of the
		// width instead of a half.
		if (level.Finished()) {
			buttonRect = RectF.BottomLeft(globe, 0.3333f, 0.2f);
		}
		
		GUISkinF.FontSize(GUI.skin, 22);
		
		// The black backing spans as many button widths as there are buttons: three when the level
		// is finished, otherwise two.
		GUI.DrawTexture(RectF.Left(buttonRect, level.Finished() ? 3 : 2), blackPixel);
		
		if (GUIF.Button(buttonRect, "BACK TO MENU", 1, "Select") || InputWrapper.GetButtonDown("Back")) {
			Game.ExitLevel();
		}
		
		buttonRect = RectF.Move(buttonRect, 1, 0);
		
		if (GUIF.Button(buttonRect, "CONTINUE", 1, "Select")) {
			Game.RepeatLevel();
		}
		
		// Both branches push a skin so that the single Pop below stays balanced.
		if (Game.CanPlayNextLevel()) GUISkins.Push();
		else GUISkins.Push("bars");
		
		if (level.Finished()) {
			buttonRect = RectF.Move(buttonRect, 1, 0);
			if (Game.CanPlayNextLevel()) {
				if (GUIF.Button(buttonRect, "NEXT LEVEL", 1, "Select")) {
					nextLevel = true;
					Game.NextLevel();
				}
			} else {
				GUI.color = new Color(1, 0.5f, 0.5f);
				if (GUIF.Button(buttonRect, "LOCKED\nPURCHASE CREDITS\nTO CONTINUE", 1, "Select")) {
					
				}
			}
		}
		
		GUISkins.Pop();
		
		GUI.color = Color.white;
		
		str = level.CompletedString();
		
		Rect textArea = RectF.UpperLeft(globe, 1f, 0.6f);
		GUISkinF.FontSize(GUI.skin, 32);
		GUIF.Box(textArea, str);
		
		// Bars.graphic is shared state, so it is set again here before every Bars.Draw call.
		Bars.graphic = log;
		
		textArea = RectF.Move(RectF.BottomLeft(globe, 1, 0.2f), 0, -1);
		GUI.DrawTexture(textArea, blackPixel);
		
		Bars.Draw(textArea, new Rect(0, 0, 1, 1), p, Color.white, new Color(0.2f, 0.2f, 0.2f), 0);
		
		GUI.color = Color.white;
		GUISkinF.FontSize(GUI.skin, 40);
		GUIF.Label(textArea, StringF.Format(p * 100, 2) + "%");
		
		return nextLevel;
	}
	
	public static void CommonLevelGUI () {
		CommonLevelGUI(RectF.BottomLeft(Game.screen, 1, 0.1f));
	}
	
	/// <summary>
	/// Saves GUI.color and restores it at the end. Each side column is 20% of the area's width and
	/// 1.5 times its height, anchored at the bottom. The default overload uses the bottom 10% of
	/// the screen.
	/// </summary>
	public static void CommonLevelGUI (Rect area) {
		Color baseColor = GUI.color;
		GUI.color = Color.black;
		
		
		GUISkins.Switch("bars");
		GUISkinF.FontSize(GUI.skin, 16);
		
		DrawRightSide(RectF.BottomRight(area, 0.2f, 1.5f), true);
		DrawLeftSide(RectF.BottomLeft(area, 0.2f, 1.5f), true);
		
		GUI.color = baseColor;
	}
	
	/// <summary>
	/// Shows the running earnedCash and earnedExp totals kept on Combustable, in a fifth-of-screen
	/// box at the bottom right.
	/// </summary>
	public static void DrawCashEXPGains () {
		Rect earnedRect = RectF.MoveUp(RectF.BottomRight(Game.screen, 0.2f, 0.2f));
		GUISkins.Switch("deploy");
		GUISkinF.FontSize(GUI.skin, 24);
		
		string str = "EARNED:";
		int earnedCash = Combustable.earnedCash;
		int earnedExp = Combustable.earnedExp;
		
		str += "\n+ $" + StringF.Commify(earnedCash);
		str += "\n+ " + StringF.Commify(earnedExp) + " xp";
		GUI.Box(earnedRect, str);
	}
	
	/// <summary>
	/// Stacks three equal rows from the bottom up: exp, cash, credits. The chemical pips are placed
	/// relative to the top row.
	/// </summary>
	public static void DrawRightSide (Rect area, bool drawpips) {
		GUISkinF.FontSize(GUI.skin, 12);
		DrawExpBar(RectF.BottomRight(area, 1, 0.3333f));
		GUISkinF.FontSize(GUI.skin, 16);
		DrawCash(RectF.MiddleRight(area, 1, 0.3333f));
		DrawCredits(RectF.UpperRight(area, 1, 0.3333f));
		if (drawpips) DrawChemicals(RectF.Move(RectF.UpperRight(area, 1, 0.333f), 0, -1));
	}
	
	/// <summary>
	/// Splits the area into four quarter-height rows, with fuel at the top and hull at the bottom.
	/// </summary>
	public static void DrawLeftSide (Rect area, bool drawpips) {
		GUISkinF.FontSize(GUI.skin, 16);
		Rect quadrant = RectF.Top(area, 0.25f);
		DrawFuelBar(quadrant);
		quadrant = RectF.MoveDown(quadrant);
		DrawValorBar(quadrant);
		quadrant = RectF.MoveDown(quadrant);
		DrawWaterBar(quadrant);
		quadrant = RectF.MoveDown(quadrant);
		DrawHullBar(quadrant);
		if (drawpips) DrawSlurry(RectF.Move(RectF.UpperLeft(area, 1, 0.3333f), 0, -1));
	}
	
	/// <summary>
	/// The bar fill comes from the smoothed spring value, but the text comes from
	/// Player.FuelString. The text can therefore show the new amount while the bar is still
	/// animating. The valor, hull and water bars work the same way.
	/// </summary>
	public static void DrawFuelBar (Rect area) {
		DrawBar(
			area, 
			Player.FuelPercentage(fuelSpring.value), 
			"FUEL: " + Player.FuelString(),
			fuelCell, 
			new Color(1,0.8f,0.5f)
		);
	}
	
	public static void DrawValorBar (Rect area) {
		DrawBar(
			area, 
			Player.ValorPercentage(valorSpring.value), 
			"VALOR: " + Player.ValorString(),
			valorCell, 
			new Color(1,0.55f,0.75f)
		);
	}
	
	public static void DrawHullBar (Rect area) {
		DrawBar(
			area, 
			Player.HullPercentage(hullSpring.value), 
			"HULL: " + Player.HullString(),
			hullCell, 
			new Color(0.75f,1,0.5f)
		);
	}
	
	public static void DrawWaterBar (Rect area) {
		DrawBar(
			area, 
			Player.WaterPercentage(waterSpring.value), 
			"WATER: " + Player.WaterString(),
			waterCell, 
			new Color(0.5f,0.85f,1)
		);
	}
	
	/// <summary>
	/// Unlike the meter bars, both the fill and the text use the spring value here.
	/// </summary>
	public static void DrawExpBar (Rect area) {
		DrawBar(
			area, 
			Player.ExpPercentage(expSpring.value), 
			Player.ExpString(expSpring.value),
			expCell, 
			new Color(0.9f,0.75f,1)
		);
	}
	
	public static void DrawIcon (Rect area, Texture2D icon) {
		GUI.color = Color.black;
		GUI.DrawTexture(area, pixel);
		GUI.color = Color.white;
		GUI.DrawTexture(RectF.Trim(area, 2), icon);
	}
	
	/// <summary>
	/// The cell count is the number of whole squares that fit across the bar. For example, a 200×20
	/// area gives 10 cells. The tint is left set on GUI.color after the call returns.
	/// </summary>
	public static void DrawBar (Rect area, float p, string str, Texture2D bargraphic, Color tint) {
		Rect bar = new Rect(0, 0, 10, 1);
		bar.width = Mathf.Floor(area.width / area.height);
		Bars.graphic = bargraphic;
		Bars.Draw(area, bar, p, Color.white, new Color(0.15f,0.15f,0.15f), 1);
		
		GUI.color = tint;
		GUIF.Box(area, StringF.Spacify(str), 2f);
	}
	
	/// <summary>
	/// A square icon takes the left end of the area. The bar is shifted right by one height and
	/// trimmed, and its width is reduced by that x offset so it does not overrun the area.
	/// </summary>
	public static void DrawBar (Rect area, float p, string str, Texture2D icon, Texture2D bargraphic, Color tint) {
		
		Rect iconArea = area;
		iconArea.width = iconArea.height;
		
		Rect playUpgradeBarArea = RectF.Trim(RectF.Shift(area, area.height, 0), 1f);
		playUpgradeBarArea.width -= playUpgradeBarArea.x - area.x;
		
		Rect bar = new Rect(0, 0, 10, 1);
		bar.width = Mathf.Floor(playUpgradeBarArea.width / playUpgradeBarArea.height);
		
		DrawIcon(iconArea, icon);
		Bars.graphic = bargraphic;
		Bars.Draw(playUpgradeBarArea, bar, p, Color.white, new Color(0.1f,0.1f,0.1f), 1);
		
		GUI.color = tint;
		GUIF.Box(playUpgradeBarArea, str, 1f);
	}
	
	/// <summary>
	/// Draws a black frame with a dark inner fill trimmed by 2, then green text. The spring value
	/// is rounded first, so 1234.6 shows as 1,235.
	/// </summary>
	public static void DrawCash (Rect area) {
		Rect textArea = area;
		
		GUI.color = Color.black;
		GUI.DrawTexture(textArea, pixel);
		GUI.color = new Color(0.1f,0.1f,0.1f);
		GUI.DrawTexture(RectF.Trim(textArea, 2), pixel);
		
		GUI.color = Color.green;
		GUIF.Box(textArea, StringF.Spacify("$ " + FloatF.Commify(Mathf.Round(cashSpring.value))), 2f);
		
		GUI.color = Color.white;
	}
	
	public static void DrawCredits (Rect area) {
		Rect textArea = area;
		
		GUI.color = Color.black;
		GUI.DrawTexture(textArea, pixel);
		GUI.color = new Color(0.1f,0.1f,0.1f);
		GUI.DrawTexture(RectF.Trim(textArea, 2), pixel);
		
		GUI.color = Color.yellow;
		GUIF.Box(textArea, StringF.Spacify(FloatF.Commify(Mathf.Round(creditSpring.value)) + "cr"), 2f);
		
		GUI.color = Color.white;
	}
	
	/// <summary>
	/// Draws nothing when the player has no chemicals. The strip is three pips wide at three times
	/// the area's height, aligned to the area's right edge.
	/// </summary>
	public static void DrawChemicals (Rect area) {
		
		if (!Player.HasChemicals()) return;
		
		Rect pip = new Rect(0, 0, 3, 1);
		Rect squareArea;
		
		Bars.graphic = chemicalPip;
		
		squareArea = area;
		squareArea.width = area.height * pip.width;
		squareArea.x = area.x + area.width - squareArea.width;
		
		Bars.Draw(squareArea, pip, Player.Percentage("chemicals"), Color.white, Color.gray, 0);
	}
	
	/// <summary>
	/// Draws nothing when the player has no slurry. The strip is six pips wide and aligned to the
	/// area's left edge.
	/// </summary>
	public static void DrawSlurry (Rect area) {
		
		if (!Player.HasSlurry()) return;
		
		Rect pip = new Rect(0, 0, 6, 1);
		Rect squareArea;
		
		Bars.graphic = slurryPip;
		
		squareArea = area;
		squareArea.width = area.height * pip.width;
		
		Bars.Draw(squareArea, pip, Player.Percentage("slurry"), Color.white, Color.gray, 0);
	}
	
	/// <summary>
	/// Uses a square sized to the bottom 20% of the screen and draws the background in it. The
	/// image is drawn from the parameter, not the static field, inset by 20% of the square's
	/// height. The inset rect is returned.
	/// </summary>
	public static Rect DrawPortrait (Texture2D portrait) {
		Rect quadrant = RectF.BottomCenter(Game.screen, 0, 0.2f);
		quadrant.width = quadrant.height;
		quadrant = RectF.Move(quadrant, 1.2f, 0);
		GUI.DrawTexture(quadrant, portraitBackground);
		quadrant = RectF.Trim(quadrant, quadrant.height * 0.2f);
		GUI.DrawTexture(quadrant, portrait);
		
		return quadrant;
	}
}
