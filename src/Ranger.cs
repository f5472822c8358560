using UnityEngine;

/// <summary>
/// The ground ranger: during LevelPlayingRanger it sprays the closest fire in reach and, with
/// Anti-Fire-Spam, throws a grenade at it on a timer. Its mission ends by disabling itself after
/// missionTime or when no fire is in reach; Restart readies it again.
/// </summary>
public class Ranger : MonoBehaviour {
	public RangerSpray spray;
	public float missionTime = 20f;
	public float grenadeDelay = 3f;
	public float grenadePower = 1f;
	public bool tossed;
	public float time;
	public float grenadeTime;

	public void Awake() {
		spray.origin = transform;
	}

	public void Update() {
		tossed = false;
		if (Game.state != GameState.LevelPlayingRanger) return;
		time += Time.deltaTime;
		Combustable target = spray.GetClosestTarget();
		if (!target || time >= missionTime) {
			enabled = false;
			return;
		}
		target.Douse((1 + Player.upgrades["Anti-Fire-Power"].Power()) * Time.deltaTime, Dousing.Chemicals);
		Upgrade spam = Player.upgrades["Anti-Fire-Spam"];
		if (spam.level > 0) {
			grenadeTime += Time.deltaTime;
			if (grenadeTime >= grenadeDelay / (1 + spam.Power())) {
				grenadeTime = 0;
				tossed = true;
				target.Douse(grenadePower, Dousing.Chemicals);
			}
		}
	}

	public void Restart() {
		enabled = true;
		time = 0;
		grenadeTime = 0;
		tossed = false;
	}
}
