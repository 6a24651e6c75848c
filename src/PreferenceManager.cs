using UnityEngine;

/// <summary>
/// Player settings, kept in PlayerPrefs.
/// </summary>
public class PreferenceManager
{
	public static int getSelectedGun()
	{
		return PlayerPrefs.GetInt("SelectedGun", 1);
	}

	public static bool getGameTutorialShowin()
	{
		return PlayerPrefs.GetInt("GameTutorialShowin", 0) == 1;
	}

	public static int getLevelNumber()
	{
		return PlayerPrefs.GetInt("LevelNumber", 1);
	}

	public static bool IsEnemey2
	{
		get
		{
			return PlayerPrefs.GetInt("IsEnemey2", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("IsEnemey2", value ? 1 : 0);
		}
	}
}
