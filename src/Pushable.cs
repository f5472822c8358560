using UnityEngine;

/// <summary>
/// Marks a generated level object as one that can be pushed about.
/// </summary>
public class Pushable : MonoBehaviour {
}
