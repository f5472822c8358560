/*
 * Runs the hangar plane browser, where the player steps through planes by index and can buy, equip
 * or pick a skin for the one shown. currentPlane is static and is reset to the equipped plane on
 * Enter. Update aims the hangar camera at the child CameraTargets/Plane{currentPlane+1}Position.
 * OnGUI draws one of three sets: purchase buttons for an unowned plane, a switch or in-use button
 * for an owned one, or a red repair notice when the hull is below full. After that it draws the
 * skins, a stats panel, BACK, the balances and the credits-store link. Each purchase calls
 * PurchasePlane, then Equip, then CalcStats.
 */
using UnityEngine;

public class DaemonMenuUpgradesPlanes : State<Daemon> {

	/// <summary>
	/// Static, so it is shared by every instance of this state.
	/// </summary>
	public static int currentPlane = 0;

    public override void Enter(){
        currentPlane = Player.activePlaneIndex;
        
        // Pad navigation below only steps planes while the control named Control1 or Control2 has
        // focus, and this sets the starting focus.
        GUI.FocusControl("Control1");
	}

	public override void Exit(){
		target.mechanicSlider.SlideRight();
	}

    public override void Update(){
		target.hangarCamera.enabled = true;
		// Example: currentPlane 0 targets Plane1Position and currentPlane 2 targets
		// Plane3Position.
		target.hangarCamera.GetComponent<LerpsToTarget>().target = target.transform.Find("CameraTargets/Plane"+(currentPlane+1)+"Position");
        GameUI.UpdateValues();
	}
	
	public override void OnGUI(){
		
		GUISkins.Switch("hangar");
		GUISkinF.FontSize(GUI.skin,20);
		if(GUIF.Button(RectF.UpperLeft(Game.screen,0.25f,0.1f),"< PREVIOUS PLANE")){
			
			
			// Clamped to 0 to Player.planes.Length-1, the same range as the next button.
			currentPlane = Mathf.Max(0,currentPlane-1);
		}	
		
		if(GUIF.Button(RectF.UpperRight(Game.screen,0.25f,0.1f),"NEXT PLANE >")){
			
			
			currentPlane = Mathf.Min(Player.planes.Length-1,currentPlane+1);
		}	
		
        Rect r;
		// Buying and switching are offered only at full hull (a fraction, 1 = full).
		if(Player.HullPercentage() >= 1f){
            r = RectF.Move(RectF.UpperCenter(Game.screen,0.25f,0.1f), -0.5f,0);
            if(!Player.ownedPlanes[currentPlane]){
                GUISkinF.FontSize(GUI.skin,18);
                // The click and the cash check must both hold; a successful buy also equips the
                // plane and recalculates stats.
                if( GUIF.Button( r , "BUY WITH CASH",1f,"Select") && Player.stats["cash"] >= target.planes[currentPlane].cashCost){
                    Player.PurchasePlane(currentPlane, true);
                    SoundMaster.Play("PlanePurchased");
                    Player.Equip(currentPlane);
                    Player.CalcStats();
                }	
                r = RectF.Move(r,1,0);
                if(GUIF.Button( r, "BUY WITH CREDITS",1f,"Select") && Player.stats["credits"] >= target.planes[currentPlane].creditCost ){
                    Player.PurchasePlane(currentPlane, false);
                    SoundMaster.Play("PlanePurchased");
                    Player.Equip(currentPlane);
                    Player.CalcStats();
                }
                // Left steps back only while Control1 has focus, and right steps forward only
                // while Control2 has focus.
                if(InputWrapper.GUIGetAxisUp("Horizontal") || InputWrapper.GUIGetAxisUp("DPadH")){
                    if(GUI.GetNameOfFocusedControl() == "Control1"){
                        currentPlane = Mathf.Max(0,currentPlane-1);
                    }
                }
                
                if(InputWrapper.GUIGetAxisDown("Horizontal") || InputWrapper.GUIGetAxisDown("DPadH")){
                   if(GUI.GetNameOfFocusedControl() == "Control2"){
                        currentPlane = Mathf.Min(Player.planes.Length-1,currentPlane+1);
                    }
                }
            }else{
                GUISkinF.FontSize(GUI.skin,20);
			
    			r = RectF.UpperCenter(Game.screen,0.5f,0.1f);
    			
    			
    			if(Player.activePlaneIndex != currentPlane){
    				if(GUIF.Button(r,"SWITCH TO",1f,"Select")){
    					Player.Equip(currentPlane);
    		            Player.CalcStats();
    				}
    				
    	        }else{
                    // Pressing this only marks the equipped plane; it has no effect.
                    GUIF.Button(r,"USING",1f,"Select");
    	        }
                
                
                // In the owned branch, both directions step only while Control1 has focus.
                if(InputWrapper.GUIGetAxisUp("Horizontal") || InputWrapper.GUIGetAxisUp("DPadH")){
                    if(GUI.GetNameOfFocusedControl()== "Control1"){
                        currentPlane = Mathf.Max(0,currentPlane-1);
                    }
                }
                
                if(InputWrapper.GUIGetAxisDown("Horizontal") || InputWrapper.GUIGetAxisDown("DPadH")){
                   if(GUI.GetNameOfFocusedControl()== "Control1"){
                        currentPlane = Mathf.Min(Player.planes.Length-1,currentPlane+1);
                    }
                }
            }
		}else{
            r = RectF.UpperCenter(Game.screen,0.5f,0.1f);
            GUISkinF.FontSize(GUI.skin,16);
            GUI.color = Color.red;
            GUIF.Button( r , "UNDER REPAIRS, WAIT UNTIL FINISHED\nREMAINING TIME: " + Player.TimeTillRepaired(),1f,"Select");
		}
		
		
		
		
		
		GUISkinF.FontSize(GUI.skin,20);
		
		r = RectF.MoveDown(RectF.UpperCenter(Game.screen,0.5f,0.1f));
		
		// Plane index 1 has four skins and the others three, and they split the row width evenly.
		// The chosen 0-based index goes into stats["skin_plane"+currentPlane].
		if(Player.OwnsSkinPack1()){
			int skins = 3;
			if(currentPlane==1){
				skins=4;
			}
			r.width /= skins;
			for(int i=0;i<skins;i++){
				if(GUIF.Button(r, "SKIN #"+(i+1), 1f, "Select") ){
                    Player.stats["skin_plane"+currentPlane] = i;
                }
				r = RectF.MoveRight(r);
			}
		}else{
            if(GUIF.Button(r, "BUY SKIN PACK TO CHANGE SKINS", 1f, "Select") ){
                
            }
        }
		
		r = RectF.MiddleLeft(Game.screen,0.25f,0.8f);
        GUI.color = Color.yellow;
        GUISkinF.FontSize(GUI.skin,20);
		// The leading blank lines leave room for the name box drawn over the top fifth of this
		// panel.
		GUIF.Box(r, "\n\n\n\n\n"+Player.planes[currentPlane].ToString());
        
		GUISkins.Switch("blank");
        GUISkinF.FontSize(GUI.skin,25);
        GUI.color = Color.white;
        GUIF.Box(RectF.TopCenter(r,1f,0.2f),  Player.planes[currentPlane].name);
        
        GUISkins.Switch("hangar");
        r = RectF.BottomLeft(Game.screen,0.25f,0.1f);
		if(GUIF.Button(r,"BACK",1f,"Select") || InputWrapper.GUIGetButtonDown("Back")){
			Game.PopReturn();
		}
        
        
        // Push/Pop restores the "hangar" skin after the balances are drawn.
        GUISkins.Push("blank");
        
        r = RectF.Move(RectF.BottomLeft(Game.screen, 0.25f, 0.05f), 1,0);
        GameUI.DrawCredits(r);
        r = RectF.Move(r, 0, -1);
        
        
        GameUI.DrawCash(r);
        
        GUISkins.Pop();
        
        
		// Sits two widths to the right of the BACK button, on the same row.
		r = RectF.Move(RectF.BottomLeft(Game.screen,0.25f,0.1f),2,0);
        GUISkinF.FontSize(GUI.skin,16);
		if(GUIF.Button(r,"GET MORE CREDITS",1f,"Select")){
			Game.PushSwitch(GameState.MenuIAP);
		}
		
		
	}
	
}
