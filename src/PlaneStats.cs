/*
 * Holds the serializable tuning values for one plane. ToString turns them into its multi-line shop
 * description.
 */
using UnityEngine;

[System.Serializable]
public class PlaneStats {
	public string name;
	public float hull = 100f;
	public float waterCapacity = 1000f;
	public float fuelCost = 10f;
	public float speed = 1f;
	public float turning = 5f;
	public float cashCost = 10000f;
	public float creditCost = 150f;
	public Transform model;
	public bool canPickupWater = false;
	public Texture2D[] skins;
	
	/// <summary>
	/// Price lines appear only when cashCost is above 0. The "#,##0" format rounds and groups
	/// thousands, so 1000 prints as "1,000". Speed is shown multiplied by 40, so 1.5 prints as "60
	/// KTS".
	/// </summary>
	public override string ToString() {
		string str = name + "\n";
		
		if (cashCost > 0) {
			str += "COST: $" + cashCost.ToString("#,##0") + "\n";
			str += "OR " + creditCost.ToString("#,##0") + " CREDITS\n";
		}
		
		str += "INTEGRITY: " + hull.ToString("#,##0") + "\n";
		str += "WATER: " + waterCapacity.ToString("#,##0") + " GAL\n";
		str += "FUEL USED: " + fuelCost.ToString("#,##0") + " GAL\n";
		str += "SPEED: " + (speed * 40).ToString("#,##0") + " KTS\n";
		
		if (canPickupWater) str += "THIS PLANE CAN PICK UP WATER FROM LAKES\n";
		
		return str;
	}
}
