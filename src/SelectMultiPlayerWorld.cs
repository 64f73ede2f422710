using UnityEngine;

/// <summary>
/// The multiplayer world pick: a picked world is played as a race against an opponent, whom the
/// search popup finds.
/// </summary>
public class SelectMultiPlayerWorld : MonoBehaviour
{
	// Entry fee of a paid match from world 3 on, so world 3 reads PayToPlay[0].
	public static int[] PayToPlay = new int[] { 100, 250, 500 };
	public ConnectingPlayers connectingPlayersRef;

	public void SelectWorld (int woldNumber)
	{
		SelectWorld_BM.selectedWorld = woldNumber;
		// The race is on the world's highest unlocked level, which the upgrade page loads.
		LevelSelection_BikeMaster.SelectedLevel = PlayerPrefs.GetInt (StoreManager.LevelsData [woldNumber - 1]);
		Menu_BikeMaster.IsMultiPlayer = true;
		connectingPlayersRef.Open ();
	}
}
