using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The user-levels page: a published level is played by the code typed here.
/// </summary>
public class UserLevels_BM : MonoBehaviour
{
	public InputField levelCode;

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Takes the level of the typed code from the level server and plays it, not to edit it.
	/// </summary>
	public void PlayLevelByCode ()
	{
		prevCreated.lvledit = false;
		LevelParser.mee.getLevelDataAt (levelCode.text, false);
	}
}
