using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour
{
	public static bool IsMultiPlayer = false;
	// 0 the menu, 1 the world page, 2 the user levels.
	public GameObject[] pages;

	/// <summary>
	/// Shows the page at that index and hides the others.
	/// </summary>
	public void Open (int page)
	{
		for (int i = 0; i < pages.Length; i++) {
			pages [i].SetActive (i == page);
		}
	}
}
