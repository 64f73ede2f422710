using UnityEngine;

public class Premenu : MonoBehaviour
{
	// Cleared while the update popup is up.
	public static bool runWithOutStop = true;
}
