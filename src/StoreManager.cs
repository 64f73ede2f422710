using UnityEngine;

/// <summary>
/// Coins and each world's unlocked-level count, kept in PlayerPrefs.
/// </summary>
public class StoreManager
{
	public delegate void CoinsUpdated ();
	public static event CoinsUpdated coinsUpdatedEvent;

	// PlayerPrefs keys of the unlocked-level count, one a world; world 1 reads index 0.
	public static string[] LevelsData = new string[] { "World1Levels", "World2Levels", "World3Levels", "World4Levels", "World5Levels" };
	const string coinsKey = "Coins";

	// Runs before the first use, so a fresh player has level 1 unlocked in each world.
	static StoreManager ()
	{
		foreach (string world in LevelsData) {
			if (!PlayerPrefs.HasKey (world)) {
				PlayerPrefs.SetInt (world, 1);
			}
		}
	}

	public static int GetCoins ()
	{
		return PlayerPrefs.GetInt (coinsKey, 0);
	}

	public static void AddCoins (int amount, bool fromPurchase)
	{
		PlayerPrefs.SetInt (coinsKey, GetCoins () + amount);
		if (coinsUpdatedEvent != null) {
			coinsUpdatedEvent ();
		}
	}
}
