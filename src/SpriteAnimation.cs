/// <summary>
/// A named sprite animation.
/// </summary>
public class SpriteAnimation {
	public string name;

	public SpriteAnimation(string name) {
		this.name = name;
	}
}
