/// <summary>
/// The game's screens and modes; GameState.X is run by the state class DaemonX.
/// </summary>
public enum GameState {
	Title,
	Menu,
	MenuIntro,
	MenuLevelSelect,
	MenuUpgrades,
	MenuUpgradesPlanes,
	MenuUpgradesTuning,
	MenuUpgradesBase,
	MenuUpgradesHeli,
	MenuUpgradesRanger,
	MenuSettings,
	MenuCredits,
	MenuStats,
	MenuIAP,
	MenuAd,
	LevelPlanning,
	LevelResupply,
	LevelPlaying,
	LevelCompleted,
	LevelPlanningRanger,
	LevelPlayingRanger
}
