/*
 * Sets the upgrade page to the ranger camera target, snaps the camera there on entry, and lists
 * six ranger upgrades.
 */
using UnityEngine;

public class DaemonMenuUpgradesRanger : DaemonMenuUpgradesPage {
	
	public DaemonMenuUpgradesRanger(){
		cameraPositionName = "HangarRangerPosition";
		instantTransition = true;
		upgradesToDraw = new string[]{"Super Ranger","Morale Boost","Iron Spade","Tunneling","Anti-Fire-Power","Anti-Fire-Spam"};
        
	}
}
