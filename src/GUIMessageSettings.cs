using System;

/// <summary>
/// Look of the hit messages (Game.hitSettings); no settings are read yet.
/// </summary>
[Serializable]
public class GUIMessageSettings {
}
