using UnityEngine;

/// <summary>
/// Loops the fire sound while any fire of the level burns.
/// </summary>
public class PlayFireSound : MonoBehaviour {
	public AudioSource source;

	public void Start() {
		source = gameObject.AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>("Fire");
		source.loop = true;
	}

	public void Update() {
		bool burning = Combustable.burning.Count > 0;
		source.volume = Settings.soundVolume;
		if (burning && !source.isPlaying) source.Play();
		if (!burning && source.isPlaying) source.Stop();
	}
}
