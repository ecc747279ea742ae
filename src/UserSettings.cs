using UnityEngine;

public static class UserSettings
{
	// The player's sound setting, kept in PlayerPrefs: on unless it was set off.
	public static bool SoundEnabled
	{
		get
		{
			return PlayerPrefs.GetInt("SoundEnabled", 1) != 0;
		}
	}
}
