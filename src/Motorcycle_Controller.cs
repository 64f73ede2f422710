using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
	// Set by the bike when it crashes; Crashsetup clears it.
	public static bool crash = false;
}
