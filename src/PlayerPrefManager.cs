using UnityEngine;

/// <summary>
/// Names of the stored values, with PlayerPrefs under the names that the scripts use.
/// </summary>
public class PlayerPrefManager
{
	public const string Last_UserName = "Last_UserName";
	public const string dailyCTime = "dailyCTime";
	public const string levelsUnlocked = "levelsUnlocked";
	public const string totalScore = "totalScore";

	public static bool hasKey (string key)
	{
		return PlayerPrefs.HasKey (key);
	}

	public static int getIntVal (string key, int defaultVal)
	{
		return PlayerPrefs.GetInt (key, defaultVal);
	}

	public static void setIntVal (string key, int val)
	{
		PlayerPrefs.SetInt (key, val);
	}

	public static string getStrVal (string key, string defaultVal)
	{
		return PlayerPrefs.GetString (key, defaultVal);
	}

	public static void setStrVal (string key, string val)
	{
		PlayerPrefs.SetString (key, val);
	}
}
