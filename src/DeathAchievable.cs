/// <summary>
/// Achievement met once the Player.stats entry named "deathsTo" plus target reaches num. Its Died
/// handler for "OnDied" only returns the instance.
/// </summary>
public class DeathAchievable : Achievable {

	public string target;
	public int num;
	public int deaths;

	public DeathAchievable(string target, int num) {
		this.target = target;
		this.num = num;
		display = "Die to " + num + " x " + target;
	}

	public override void Register() {
		base.Register("OnDied",new AchievableAction(Died));
	}

	public override bool Earned () {
		return Player.stats["deathsTo"+target] >= num;
	}

	public Achievable Died(string args) {
		return this;
	}
}
