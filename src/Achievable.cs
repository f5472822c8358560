using System.Collections.Generic;

/// <summary>
/// Base of an achievement: the events it listens to, its condition and its own saved data.
/// </summary>
public abstract class Achievable {
	public string id;
	public string display;
	public bool earned;
	public Dictionary<string, AchievableAction> actions = new Dictionary<string, AchievableAction>();

	public virtual void Register() {
	}

	public void Register(string eventName, AchievableAction action) {
		actions[eventName] = action;
	}

	public abstract bool Earned();

	public virtual void Save() {
	}

	public virtual void Load() {
	}
}
