/*
 * Drives a hangar menu state that lists a fixed set of upgrade names and lets the player highlight
 * one with vertical input or a click, read its details and buy it through Player. Enter slides the
 * mechanic in and can snap the hangar camera to a named child of CameraTargets. Update re-aims the
 * camera's LerpsToTarget at that child every frame, and Exit slides the mechanic back out. The
 * per-frame state is shared across OnGUI calls: `selected` (-1 means nothing chosen) and
 * `scrollPos` (the first of up to six visible rows). Subclasses fill in the list and the camera
 * target name in their constructors.
 */
using UnityEngine;

public class DaemonMenuUpgradesPage : State<Daemon> {

    /// <summary>
    /// Keys passed to Player.upgrades and to the Player purchase checks; subclasses set them.
    /// </summary>
    public string[] upgradesToDraw;
    /// <summary>
    /// Index into upgradesToDraw; -1 shows the no-selection box and blanks the buy label.
    /// </summary>
    public int selected = 0;
    /// <summary>
    /// Only changed by the arrow buttons, which appear only when there are more than six upgrades.
    /// </summary>
    public int scrollPos = 0;



    public string cameraPositionName;
    /// <summary>
    /// When true, Enter places the camera at the target at once; otherwise the LerpsToTarget
    /// component that Update points at the target handles it.
    /// </summary>
    public bool instantTransition;

    public Texture2D graphic;

    public override void Enter(){
        selected = 0;
        target.mechanicSlider.SlideLeft();
        if(instantTransition){
            target.hangarCamera.transform.position = target.transform.Find("CameraTargets/"+cameraPositionName).position;
            target.hangarCamera.transform.rotation = target.transform.Find("CameraTargets/"+cameraPositionName).rotation;
        }
    }

    public override void Exit(){
        target.mechanicSlider.SlideRight();
    }

    public override void EnterGUI(){
        selected = 0;
    }

    public override void Update(){
        GameUI.UpdateValues();
        // This runs every frame, so another state that retargets or disables the camera is
        // overridden while this page is active.
        target.hangarCamera.enabled = true;
        target.hangarCamera.GetComponent<LerpsToTarget>().target = target.transform.Find("CameraTargets/"+cameraPositionName);
    }
    
    public override void OnGUI(){
        
        Rect r; 
        string s = string.Empty;
        if(graphic != null){
            r = RectF.BottomRight(Game.screen, 0.35f, 0.6f);
            GUI.DrawTexture(r, graphic, ScaleMode.ScaleToFit);
        }
        
        GameUI.Blackout(RectF.UpperLeft(Game.screen, 0.5f, 1f));
        
        r = RectF.UpperLeft(Game.screen, 0.25f, 4f/30f);
        
        // Both moves are clamped to the list bounds. From -1, either direction lands on 0:
        // max(0,-2)=0 and min(Length-1,0)=0.
        if(InputWrapper.GUIGetAxisUp("Vertical")){
            selected = Mathf.Max(0, selected-1);  
        }
        
        if(InputWrapper.GUIGetAxisDown("Vertical")){
            selected = Mathf.Min(upgradesToDraw.Length-1, selected+1);  
        }
        
        // Example: with 8 upgrades and scrollPos 2, rows 2 to 7 are drawn; with 5 upgrades and
        // scrollPos 0, endDisplay is 5.
        int endDisplay = Mathf.Min(scrollPos+6, upgradesToDraw.Length);
        
        GUISkins.Switch("hangarUpgrade");
        
        GUISkinF.FontSize(GUI.skin,16);
        
        for(int i=scrollPos;i<endDisplay;i++){
            
            if(i>=upgradesToDraw.Length){
                break;
            }
            
            // Clicking a row selects it; each pass shifts r by one rect height so the rows stack.
            if(GameUI.DrawUpgrade(r,Player.upgrades[upgradesToDraw[i]])){
                selected=i;
            }
            
            
            r = RectF.Move(r, 0, 1);
        }
        
        
        
        GUISkins.Switch("hangar");
        
        
        r = RectF.Move(RectF.UpperLeft(Game.screen, 0.25f, 0.5f) , 1,0);
        GUISkinF.FontSize(GUI.skin,20);
        // Uses `selected` after this frame's vertical input, row clicks and clamping, so it stays
        // within the list or is -1.
        if(selected>=0){
            GameUI.DrawUpgradeDetails(r,Player.upgrades[upgradesToDraw[selected]]);
        }else{
            GUI.Box(r,"UPGRADE INFO:\nNO UPGRADE SELECTED");
        }
        
        
        
        
        r = RectF.Move(RectF.BottomLeft(Game.screen, 0.25f, 0.05f), 1,0);
        
        GUISkins.Push("blank");
        
        GUISkinF.FontSize(GUI.skin,20);
        GameUI.DrawCredits(r);
        r = RectF.Move(r, 0, -1);
        
        
        // Cash is drawn one rect height off from the credits, inside the same pushed "blank" skin.
        GameUI.DrawCash(r);
        
        
        // The buy area sits beside the upper-left quarter-width, half-height block, and keeps the
        // top four-fifths of it.
        r = RectF.Move(RectF.UpperLeft(Game.screen, 0.25f, 0.5f) , 1,1);
        
        r = RectF.UpperLeft(r, 1, 4f/5f);
        
        GUISkins.Pop();
        
        
        if(!Game.onOuya){
            s = "BUY";
            GUISkinF.FontSize(GUI.skin,60);
        }else{
            s = "PRESS O\nTO BUY";
        }
        
        // Grey marks a purchase that cannot be made; the label says why, with maxed checked before
        // cash.
        if(selected>=0 && Player.CanPurchaseUpgrade(upgradesToDraw[selected])){
            GUI.color = Color.white;    
        }else{
            GUI.color = Color.gray;
            if(selected<0){
                s = string.Empty;
            }else{
                if(Player.IsUpgradeMaxed(upgradesToDraw[selected])){
                    s = "MAX LEVEL";
                    GUISkinF.FontSize(GUI.skin,40);
                }else{
                    s = "NEED MORE CASH";
                    GUISkinF.FontSize(GUI.skin,30);
                }
            }
        }
        
        // Either the button or the Select input triggers a purchase, but only while a row is
        // selected.
        if((GUIF.Button(RectF.UpperLeft(r, 1f,0.5f), s ) && selected >= 0) || ( selected >=0 && InputWrapper.GUIGetButtonDown("Select"))){
            Debug.Log("TriedToBuy");
            Player.PurchaseUpgrade(upgradesToDraw[selected]);
        }
        
        
        // Resets the tint so the grey used by the buy button does not carry over to the credits
        // button.
        GUI.color = Color.white;    
        
        
        GUISkinF.FontSize(GUI.skin,30);
        if(GUIF.Button(RectF.BottomLeft(r, 1f,0.5f), "GET MORE\nCREDITS",1f,"Select")){
            Game.PushSwitch(GameState.MenuIAP);
        }
        
        
        
        // Horizontal input clears the selection until a vertical move or a row click picks one
        // again.
        if(InputWrapper.GUIGetAxisDown("Horizontal")){
            selected=-1;
        }
        
        GUI.color = Color.white;
        
        
        // Six rows fit, so no scrolling is needed. A longer list gets a half-height BACK button,
        // with two scroll arrows in the space above it.
        if(upgradesToDraw.Length<=6){
            GUISkinF.FontSize(GUI.skin,60);
            r = RectF.BottomLeft(Game.screen, 0.25f, 0.2f);
            if(GUIF.Button(r,"BACK",1,"Select") || InputWrapper.GUIGetButtonDown("Back")){
                Game.PopReturn();
            }
        }else{
            r = RectF.BottomLeft(Game.screen, 0.25f , 0.1f);
            GUISkinF.FontSize(GUI.skin,20f);
            if(GUIF.Button(r,"BACK",1,"Select") || InputWrapper.GUIGetButtonDown("Back")){
                Game.PopReturn();
            }
            
            
            GUISkinF.FontSize(GUI.skin,30f);
            r = RectF.Left(RectF.MoveUp(r),0.5f);
            if(GUI.Button(r,"/\\")){
                scrollPos = Mathf.Max(0,scrollPos-1);
            }
            r = RectF.MoveRight(r);
            if(GUI.Button(r,"\\/")){
                // Clamp keeps the last page full. Example: 8 upgrades allow scrollPos up to 2,
                // which shows rows 2 to 7.
                scrollPos = Mathf.Min(scrollPos+1,upgradesToDraw.Length-6);
            }
            
        }
        
    
        
        
        
    }
    
}
