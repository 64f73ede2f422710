using UnityEngine;

public class SelectWorld_BM : MonoBehaviour
{
	// The chosen world, 1-based.
	public static int selectedWorld = 1;
}
