/*
 * Stores a sound on/off flag as the text "True" or "False" in PlayerPrefs.
 */
using System;
using UnityEngine;

public static class SettingsManager {
	public static bool Sound {
		get { return Boolean.Parse(PlayerPrefs.GetString("Sound", "true")); }
		set { PlayerPrefs.SetString("Sound", value.ToString()); }
	}
}
