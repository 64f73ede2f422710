/*
 * A level selection page that hides itself at start. When opened, it registers with back
 * navigation, restores the stored level for the current world and hides the unlock-all offer once
 * the first world's stored value reaches 20.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelSelection : MonoBehaviour
{
	public Menu_BikeMaster menuScriptRef;
	public GameObject Back;
	public static LevelSelection obj;
	public GameObject UnlockAllLevelsObj;
	
	public static int selectedWorld = 2;
	
	void Start ()
	{
		gameObject.SetActive (false);
	}

	void Awake ()
	{
		obj = this;
	}

	void OnEnable ()
	{
		Menu_BikeMaster.IsMultiPlayer = false;
		iTween.Stop (Back);
	}

	private float val = 1000;
	


	public void UnlockAllLevels ()
	{
		GameConfigs2015.myClicksfun("BUYSTORE");
	}

	public void Close ()
	{

		gameObject.SetActive(false);

	}

	public void Open ()
	{
		gameObject.SetActive(true);
		UpdatePageStatus();
		// The stored level is read from the PlayerPrefs key for SelectWorld_BM.selectedWorld,
		// which is 1-based; a missing key gives 0.
		LevelSelection_BikeMaster.SelectedLevel = PlayerPrefs.GetInt (StoreManager.LevelsData [SelectWorld_BM.selectedWorld - 1]);
		
		if (PlayerPrefs.GetInt (StoreManager.LevelsData [0], 0) >= 20) {
			UnlockAllLevelsObj.SetActive (false);
		}
	}

	public void refreshButtons(){
		if (PlayerPrefs.GetInt (StoreManager.LevelsData [0], 0) >= 20) {
			UnlockAllLevelsObj.SetActive (false);
		}

	}

	public void OpenLevelSelection (int woldNumber)
	{
		Menu_BikeMaster.IsMultiPlayer = false;
		Close ();
		// The world is stored in SelectWorld_BM, not in this class's own selectedWorld field,
		// which this code does not read.
		SelectWorld_BM.selectedWorld = woldNumber;
	}

	public void OpenMenu ()
	{
		Close ();

		BS_Menu.Obj.ShowMenu ();
		menuScriptRef.Open (0);
	}

	public void backClose ()
	{
		Close ();
		BS_Menu.Obj.ShowMenu ();
		menuScriptRef.Open (0);
	}
	public void UpdatePageStatus()
	{	
		UnityEngine.Debug.Log ("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
		BackNavController.backfunctionEvent += checkBack;
		
		 // The page name is appended to the navigation string only when the string does not
		 // already contain it, with a '_' before it.
		 if (!BackNavController.pageNavigationStr.Contains ("" +name))
        {
			
			BackNavController.pageNavigationStr = BackNavController.pageNavigationStr + "_" + name;
			BackNavController.Instance.Checklist(gameObject);
		}
		BS_Menu.Obj.All_Levels.GetComponent<changeTexture> ().changeMyTexture ();
	}

	private void checkBack()
	{		
		if (gameObject.activeSelf) {

		}
	}


}
