/*
 * Sets the upgrade page to the tuning camera target and lists six aircraft upgrades; the camera is
 * not snapped on entry.
 */
using UnityEngine;

public class DaemonMenuUpgradesTuning : DaemonMenuUpgradesPage {
	
	public DaemonMenuUpgradesTuning(){
        cameraPositionName = "HangarTuningPosition";
        upgradesToDraw = new string[]{"Fuel Efficiency","Water Capacity","Aircraft Handling","Fire Fighting","Slurry Slinging","Chemical Additives"};
	}
}
