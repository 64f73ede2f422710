/*
 * A level page for one world that plays entry animations when enabled and opens the upgrade page
 * only for an unlocked selected level. SelectedLevel is the shared, 1-based level number that the
 * level buttons and LevelSelection write.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection_BikeMaster : MonoBehaviour
{
	public Menu_BikeMaster menuScriptRef;
	public UpgradePage_BikeMaster upgradeScriptRef;
	public CreateLevelButtons_BM levelButtonsCreatorRef;
	public SelectWorld_BM worldSelectionRef;
	public GameObject[] objs;
	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public Image title;
	public Sprite[] titleImgs;
	
	public static int SelectedLevel;
	
	int levelsUnlocked = 1;
	
	float moveValue = 100;
	
	public void Open ()
	{
		foreach (GameObject obj in objs) {
			obj.SetActive (true);
		}
		
		
	}
	public static LevelSelection_BikeMaster Instance = null;
	void  Start ()
	{
		Instance = this;
	}
	
	
	void  OnEnable ()
	{
		print("uuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuuu");
		foreach (GameObject obj in objectsType1) {
			// MoveFrom starts each object 100 units above its place and brings it down over one
			// second; the second group comes from below, and the third fades in from alpha 0.
			iTween.MoveFrom (obj, iTween.Hash ("y", obj.transform.position.y + moveValue, "time", 1));
		}

		foreach (GameObject obj in objectsType2) {
			iTween.MoveFrom (obj, iTween.Hash ("y", obj.transform.position.y - moveValue, "time", 1));
		}	

		foreach (GameObject obj in objectsType3) {
			iTween.FadeFrom (obj, iTween.Hash ("a", 0, "time", 0.5f));
		}	

		// World 1 shows titleImgs[0].
		title.overrideSprite = titleImgs [SelectWorld_BM.selectedWorld - 1];
	}
	
	
	
	public void Close ()
	{
		foreach (GameObject obj in objs) {
			obj.SetActive (false);
		}
	}
	
	
	
	public void OpenWorldSelection ()
	{
		Close ();
	}
	
	
	
	public void OpenMenu ()
	{
		Close ();
		menuScriptRef.Open (0);
	}
	
	

	public void OpenUpgrade ()
	{	
		UnityEngine.Debug.Log("SelectedLevel "+SelectedLevel+" stats "+levelButtonsCreatorRef.lvlButtons[SelectedLevel-1].isLock);
		// SelectedLevel 3 checks lvlButtons[2]; a locked button, where isLock is not 0, leaves the
		// page as it is.
		if (levelButtonsCreatorRef.lvlButtons[SelectedLevel-1].isLock == 0) {
			Close ();
			upgradeScriptRef.Open ();
		}

	}
	
}
