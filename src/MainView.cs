using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level editor's view: the placed objects and whether the level is being test-run.
/// </summary>
public class MainView : MonoBehaviour
{
	public static MainView mee;
	public static List<GameObject> allobjs = new List<GameObject> ();
	public static bool nowinTestMode = false;
	public GameObject editControls;

	void Awake ()
	{
		mee = this;
	}

	/// <summary>
	/// Leaves the test run and shows the editing controls again.
	/// </summary>
	public void gotoEditScene ()
	{
		nowinTestMode = false;
		editControls.SetActive (true);
	}

	public void checkLevels ()
	{
		print ("created levels: " + PlayerPrefs.GetString ("createulevels"));
	}
}
