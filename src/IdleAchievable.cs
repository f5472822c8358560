/*
 * Counts levels finished with no "OnDeployed" message between "OnLevelStart" and
 * "OnLevelCompleted". Earned once that count reaches num, and only past level index 5. The count
 * is saved to PlayerPrefs under one fixed key.
 */
using UnityEngine;

public class IdleAchievable : Achievable {

	public int completionsSeen;
	public int num;
	public bool interactedWithLevel;

	public IdleAchievable(int num) {
		this.num = num;
		display = "Idle " + num + " levels to completion";
	}

	public override void Register() {
		base.Register("OnLevelStart",new AchievableAction(LevelStart));
		base.Register("OnLevelCompleted",new AchievableAction(LevelCompleted));
		base.Register("OnDeployed",new AchievableAction(Interacted));
	}

	public override bool Earned () {
		// Both must hold: with num 3 and three idle completions, it still fails while levelIndex
		// is 5.
		return Game.levelIndex > 5 && completionsSeen >= num;
	}

	public Achievable Interacted (string args) {
		interactedWithLevel = true;
		return this;
	}

	public Achievable LevelStart (string args) {
		// Clears the flag so a deploy in an earlier level cannot disqualify this one.
		interactedWithLevel = false;
		return this;
	}

	public Achievable LevelCompleted(string args) {

		if(!interactedWithLevel) {
			completionsSeen++;
		}

		return this;
	}

	public override void Save() {
		PlayerPrefs.SetInt("IdleLevelsCompleted",completionsSeen);
	}

	public override void Load() {
		completionsSeen = PlayerPrefs.GetInt("IdleLevelsCompleted");
	}
}
