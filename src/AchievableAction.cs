/// <summary>
/// What an achievable does on an event; it returns the achievable to check.
/// </summary>
public delegate Achievable AchievableAction(string args);
