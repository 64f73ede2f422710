/*
 * Publishes the last awakened exit page in obj, and holds the level completed and failed flags and
 * the more-games and editor-exit popups.
 */
using UnityEngine;

public class ExitPageImage : MonoBehaviour
{
	public static ExitPageImage obj;
	public static bool isLevelCompleted = false;
	public static bool isLevelFailed = false;
	public GameObject moregamesPop;
	public GameObject editorExitPop;

	void Awake ()
	{
		obj = this;
	}

	// No on the more-games popup closes it.
	public void ExitNo ()
	{
		moregamesPop.SetActive (false);
	}
}
