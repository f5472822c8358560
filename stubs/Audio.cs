// Stand-in for Unity's audio: AudioClip and an AudioSource that records what it played.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public static readonly List<string> played = new List<string>();
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = clip != null;
			if (clip != null) played.Add(clip.name);
		}
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { if (oneShot != null) played.Add(oneShot.name); }
	}
}
