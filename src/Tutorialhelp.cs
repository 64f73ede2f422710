using UnityEngine;

public class Tutorialhelp : MonoBehaviour
{
	public static Tutorialhelp Obj;
	public static bool HelpMode = false;
	public static int Helpcount = 0;
	// One panel a step of the tutorial; Helpcount is the step shown.
	public GameObject[] helps;

	void Awake ()
	{
		Obj = this;
	}

	public void Nexthelp ()
	{
		for (int i = 0; i < helps.Length; i++) {
			helps [i].SetActive (i == Helpcount);
		}
	}
}
