using UnityEngine;

public class UpgradePage_BikeMaster : MonoBehaviour
{
	public static UpgradePage_BikeMaster instance;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		gameObject.SetActive (false);
	}

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Loads the selected level in the level scene; SelectedLevel is 1-based and levelToLoad
	/// 0-based.
	/// </summary>
	public void GotoLevel (GameObject btn)
	{
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel - 1;
		loading.LoadTheLevel ("Level");
	}
}
