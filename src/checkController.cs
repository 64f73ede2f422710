/*
 * Static fields outlive scene loads, so Start clears the shared selection.
 */
using UnityEngine;

public class checkController : MonoBehaviour {
	public static GameObject gameObjectSelected;
	void Start ()
	{
		gameObjectSelected = null;
	}
}
