/// <summary>
/// Achievement earned when Player.ownedPlanes is true at the zero-based target index; display
/// counts from one, so target 0 reads "Owns plane #1".
/// </summary>
public class OwnsPlaneAchievable : Achievable {

	public int target;

	public OwnsPlaneAchievable(int target) {
		this.target = target;
		display = "Owns plane #"+(1+target);
	}

	public override void Register() {
		base.Register("OnPlanePurchased",new AchievableAction(Triggered));
	}

	public override bool Earned () {
		return Player.ownedPlanes[target];
	}

	public Achievable Triggered(string args) {
		return this;
	}
}
