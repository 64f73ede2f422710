using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the pages opened on the way for the back key; pageNavigationStr holds their names joined
/// by '_'.
/// </summary>
public class BackNavController : MonoBehaviour
{
	public delegate void backFunction ();
	public static event backFunction backfunctionEvent;
	public static string pageNavigationStr = string.Empty;
	public static BackNavController Instance;
	public List<GameObject> pages = new List<GameObject> ();

	void Awake ()
	{
		Instance = this;
	}

	public void Checklist (GameObject page)
	{
		pages.Add (page);
	}
}
