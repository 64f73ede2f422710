using UnityEngine;

public class tireCamSwitch : MonoBehaviour
{
	// The last checkpoint passed, where a new bike starts.
	public static bool savedPoint = false;
	public static Vector3 bikeposNew;
}
