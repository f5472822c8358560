/*
 * Configures the shared upgrade page for headquarters upgrades: its camera spot, the eight upgrade
 * names to list and the mechanic graphic.
 */
using UnityEngine;

public class DaemonMenuUpgradesBase : DaemonMenuUpgradesPage {
	public DaemonMenuUpgradesBase() {
		cameraPositionName = "HangarBasePosition";
		upgradesToDraw = new string[] {
			"Fuel Regen",
			"Water Regen",
			"Repair Shop",
			"Refreshments",
			
			"Fuel Tank",
			"Water Tank",
			"Iron Hull",
			"Valor Boost"
		};
		graphic = Resources.Load<Texture2D>("mechanic");
	}
}
