/*
 * Each field starts at its default; Load replaces it with the saved value and passes the current
 * one as the fallback, so a key never saved keeps the default. Save writes every field back under
 * the st_ keys.
 */
using UnityEngine;

/// <summary>
/// Player settings: volumes, overscan and custom flags (e.g. "shadows"), kept in PlayerPrefs.
/// </summary>
public static class Settings {
	public static float soundVolume = 1;
	public static float musicVolume = 0.5f;
	public static float overscanRatio = 0;
	public static Table custom = new Table();

	/// <summary>
	/// Setting the flag here, before any Load, makes shadows default to on until a saved table says
	/// otherwise.
	/// </summary>
	static Settings() {
		custom["shadows"] = 1;
	}

	public static void Save() {
		PlayerPrefs.SetFloat("st_soundVolume", soundVolume);
		PlayerPrefs.SetFloat("st_musicVolume", musicVolume);
		PlayerPrefs.SetFloat("st_overscanRatio", overscanRatio);
		custom.SaveToPlayerPrefs("st_custom");
	}

	public static void Load() {
		soundVolume = PlayerPrefs.GetFloat("st_soundVolume", soundVolume);
		musicVolume = PlayerPrefs.GetFloat("st_musicVolume", musicVolume);
		overscanRatio = PlayerPrefs.GetFloat("st_overscanRatio", overscanRatio);
		custom.LoadFromPlayerPrefs("st_custom");
	}
}
