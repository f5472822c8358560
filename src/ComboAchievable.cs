/// <summary>
/// Earned by putting out num fires in one flight (from deploying to the end of play).
/// </summary>
public class ComboAchievable : Achievable {

	public int num;
	public int fires;
	public bool flying;

	public ComboAchievable(int num) {
		this.num = num;
		display = "Put out " + num + " fires in one flight";
	}

	public override void Register() {
		base.Register("OnDeployed", new AchievableAction(Started));
		base.Register("OnPlayingStart", new AchievableAction(Started));
		base.Register("OnPlayingEnded", new AchievableAction(Ended));
		base.Register("OnFireExtinguished", new AchievableAction(Extinguished));
	}

	public override bool Earned() {
		return fires >= num;
	}

	public Achievable Started(string args) {
		fires = 0;
		flying = true;
		return this;
	}

	public Achievable Ended(string args) {
		flying = false;
		return this;
	}

	public Achievable Extinguished(string args) {
		if (flying) fires++;
		return this;
	}
}
