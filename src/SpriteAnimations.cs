using System.Collections.Generic;

/// <summary>
/// The sprite animations by name, each made once.
/// </summary>
public static class SpriteAnimations {
	static Dictionary<string, SpriteAnimation> animations = new Dictionary<string, SpriteAnimation>();

	public static SpriteAnimation Get(string name) {
		if (string.IsNullOrEmpty(name)) return null;
		SpriteAnimation a;
		if (!animations.TryGetValue(name, out a)) {
			a = new SpriteAnimation(name);
			animations[name] = a;
		}
		return a;
	}
}
