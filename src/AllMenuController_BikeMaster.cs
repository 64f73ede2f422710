using UnityEngine;

public class AllMenuController_BikeMaster : MonoBehaviour
{
	// The page that the main menu opens on; pages that leave for the menu set it.
	public static int startwithPage = 0;
	public Menu_BikeMaster menuScriptRef;

	void Start ()
	{
		menuScriptRef.Open (startwithPage);
		startwithPage = 0;
	}
}
