// Stand-in for Unity's legacy Animation: named states with speed/layer, Play stops and starts them and is recorded.
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationClip : Object { }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	[System.Serializable]
	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public int layer;
		public bool enabled;
		public void AddMixingTransform(Transform mix, bool recursive = true) { }
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public readonly List<string> played = new List<string>();

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public void AddClip(AnimationClip clip, string newName) =>
			states[newName] = new AnimationState { name = newName, clip = clip };
		// Stops the states on the played one's layer, or all of them, and plays it.
		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer) {
			if (!states.ContainsKey(name)) {
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState s in states.Values)
				if (mode == PlayMode.StopAll || s.layer == states[name].layer) s.enabled = false;
			states[name].enabled = true;
			played.Add(name);
			return true;
		}
	}
}
