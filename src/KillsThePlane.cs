using UnityEngine;

/// <summary>
/// An obstacle the plane crashes into; message is its kind ("Obstacle", "Fireball"), counted as
/// stats["deathsTo" + message].
/// </summary>
public class KillsThePlane : MonoBehaviour {
	public string message = "Obstacle";
}
