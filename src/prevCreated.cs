using UnityEngine;

public class prevCreated : MonoBehaviour
{
	// Set while a saved level is open in the editor, so that saving overwrites its code.
	public static bool lvledit = false;
	public static string overwriteLevelName = string.Empty;
	// The code of the saved level that this tile stands for.
	public string levelName;

	// A tap opens this level in the editor, where its saves overwrite its code.
	void OnMouseDown ()
	{
		lvledit = true;
		overwriteLevelName = levelName;
		LevelParser.mee.getLevelDataAt (levelName, true);
	}
}
