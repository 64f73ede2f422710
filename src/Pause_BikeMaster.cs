/*
 * Shows the pause page by activating its own object.
 */
using UnityEngine;

public class Pause_BikeMaster : MonoBehaviour
{
	public void Open ()
	{
		gameObject.SetActive (true);
	}
}
