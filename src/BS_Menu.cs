using UnityEngine;

/// <summary>
/// The main menu's background scene, with the worlds' object that the world page shows.
/// </summary>
public class BS_Menu : MonoBehaviour
{
	public static BS_Menu Obj;
	public static bool isNextLevelClicked = false;
	public GameObject All_Levels;

	void Awake ()
	{
		Obj = this;
	}

	public void ShowMenu ()
	{
		gameObject.SetActive (true);
	}
}
