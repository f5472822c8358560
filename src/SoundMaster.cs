using UnityEngine;

/// <summary>
/// Plays the game's sound effects by name at the sound volume.
/// </summary>
public static class SoundMaster {
	static AudioSource source;

	public static void Play(string name) {
		if (!source) {
			GameObject g = new GameObject("SoundMaster");
			Object.DontDestroyOnLoad(g);
			source = g.AddComponent<AudioSource>();
		}
		source.PlayOneShot(Resources.Load<AudioClip>(name), Settings.soundVolume);
	}
}
