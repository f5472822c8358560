/// <summary>
/// Configurable achievement: Earned tests Player.stats[targetStat] &gt;= targetValue, and Triggered
/// is registered under whatever message name the constructor receives instead of a fixed one.
/// </summary>
public class StatCheckAchievable : Achievable {

	public float targetValue;
	public string targetStat;
	public string onMessage;

	public StatCheckAchievable (string targetStat,float targetValue,string onMessage) {
		this.targetStat = targetStat;
		this.targetValue = targetValue;
		this.onMessage = onMessage;

		display =  "stats["+targetStat+"] >= "+targetValue;
	}

	public override void Register() {
		base.Register(onMessage,new AchievableAction(Triggered));
	}

	public override bool Earned () {
		return Player.stats[targetStat] >= targetValue;
	}

	public Achievable Triggered (string args) {
		return this;
	}
}
