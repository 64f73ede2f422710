using UnityEngine;

/// <summary>
/// The bike of the level being played or test-run.
/// </summary>
public class RBike : MonoBehaviour
{
	public static RBike obj;
	public GameObject controls;
	public bool bodyIs3D = false;

	void Awake ()
	{
		obj = this;
	}

	// Removes the test-run bike from the editor.
	public void ClearBikeSet ()
	{
		Destroy (gameObject);
	}

	public void ConvertBodyTo3D (float delay)
	{
		bodyIs3D = true;
		print ("bike body turned 3D");
	}

	public void HideControls ()
	{
		controls.SetActive (false);
	}
}
