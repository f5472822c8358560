/// <summary>
/// The ad banner: shown on the planning screen, hidden elsewhere.
/// </summary>
public static class Ads {
	public static bool shown;

	public static void Show() {
		shown = true;
	}

	public static void Hide() {
		shown = false;
	}
}
