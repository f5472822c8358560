// Stand-in for Unity's legacy Animation: named states with speed/layer, Play recorded.
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationClip : Object { }

	[System.Serializable]
	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public int layer;
		public void AddMixingTransform(Transform mix, bool recursive = true) { }
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public readonly List<string> played = new List<string>();

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public void AddClip(AnimationClip clip, string newName) =>
			states[newName] = new AnimationState { name = newName, clip = clip };
		public bool Play(string name) {
			if (!states.ContainsKey(name)) {
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			played.Add(name);
			return true;
		}
	}
}
