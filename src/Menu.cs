using UnityEngine;

public class Menu : MonoBehaviour
{
	// The user level's sky and its length: 1, 2 or 3 for 250, 500 or 1000.
	public static int skyboxnumber = 0;
	public static int lvldistance = 1;
}
