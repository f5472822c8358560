using UnityEngine;

/// <summary>
/// Plays one looping music track; Fade switches it to the named clip at the music volume.
/// </summary>
public static class MusicPlayer {
	static AudioSource source;

	public static void Fade(string name) {
		if (!source) {
			GameObject g = new GameObject("MusicPlayer");
			Object.DontDestroyOnLoad(g);
			source = g.AddComponent<AudioSource>();
			source.loop = true;
		}
		source.volume = Settings.musicVolume;
		// The same track keeps playing rather than starting over.
		if (source.clip && source.clip.name == name && source.isPlaying) return;
		source.clip = Resources.Load<AudioClip>(name);
		source.Play();
	}
}
