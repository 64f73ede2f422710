using UnityEngine;

/// <summary>
/// The level scene's counterpart of LevelEditorController: it opens the complete page when the
/// finish is reached and holds the state that the pages read.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController Instance;
	public static bool isLevelCompleted = false;
	public static Vector3 savepoint = Vector3.one;
	public static int totalFails = 0;

	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	public string Gamestatus = "Playing";

	void Awake ()
	{
		Instance = this;
		// Statics outlive scene loads, so every level starts uncompleted.
		isLevelCompleted = false;
	}

	/// <summary>
	/// Marks the level completed, which stops the finish trigger from firing again, and opens the
	/// complete page, which sets Gamestatus.
	/// </summary>
	public static void NotifyLevelComplete (Vector3 position)
	{
		isLevelCompleted = true;
		Instance.lvlCompleteScriptRef.Open ();
	}
}
