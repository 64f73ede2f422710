/*
 * Drives the level-complete panel for the main game. Start raises the selected world's
 * unlocked-level count when the finished level is the newest unlocked one, then hides the buttons;
 * OnEnable brings them back in a staggered order. Open is the entry point: it shows the panel,
 * sets the game status to "Levelcomplete", registers with BackNavController and grants coins.
 * Replay, GoHome and NextLevel each show an interstitial before reloading or loading "MainMenu".
 * NextLevel differs from GoHome by setting startwithPage to 1 and isNextLevelClicked to true.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LevelComplte_BikeMaster : MonoBehaviour {

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;
	public GameObject[] objectsType4;
	public GameObject[] objectsType5;
	public GameObject[] objectsType6;
	public GameObject dailyChallangeObject;
	public Text textToShow;
	public Image StuntPic;  
    public GameObject FbShare ; 
    public GameObject NextBtn;
    public GameObject RetryBtn;
    public GameObject HomeBtn;
    private Sprite Spr1;
    public Toggle canShare;
	public GameObject loadingScreen;
	private float val = 200.0f;
    private string[] BadgeNames = new string[]{ "Good Job!", "Exciting Drive!", "You did it!"};
    private int MaxLevelNo = 40 ; 
	public static int StarCount = 3;
	void Start () 
	{
        // The count is stored under a key indexed by the 1-based selectedWorld. It grows only when
        // this level is the newest unlocked one and is below MaxLevelNo. For example, with
        // levelToLoad 3 and a stored 4, it becomes 5; replaying an older level fails the equality
        // and leaves it unchanged.
        if (LevelsManager.levelToLoad + 1 == PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]) && LevelsManager.levelToLoad + 1 < MaxLevelNo)
        {
            int unlockCount = PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]);
            unlockCount++;
            PlayerPrefs.SetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1], unlockCount);
        }
		// On first activation Unity runs OnEnable before Start, so these hides happen during
		// activateBtns' first one-second wait, before the buttons are shown.
		NextBtn.gameObject.SetActive(false);
		HomeBtn.gameObject.SetActive(false);
		RetryBtn.gameObject.SetActive(false);
		loadingScreen.SetActive(false);

        if (RBike.obj != null)
        {
            RBike.obj.HideControls();
        }
	}

	void OnEnable()
	{
        StartCoroutine(activateBtns());
        GameController.savepoint = Vector3.one;

        if (Audiomanger.Obj != null)
        {
            Audiomanger.Obj.Levelfailsound();
        }
    }
    /// <summary>
    /// Home and Retry appear after 1 s, and Next after a further 0.8 s. Each pops from 0.9 scale
    /// back to its set scale. WaitForSeconds runs on scaled time, so these delays follow
    /// Time.timeScale.
    /// </summary>
    IEnumerator activateBtns()
    {
        yield return new WaitForSeconds(1.0f);

        HomeBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(HomeBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0.0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic));
        RetryBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(RetryBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0.0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic));
        yield return new WaitForSeconds(0.8f);

        NextBtn.gameObject.SetActive(true);
        iTween.ScaleFrom(NextBtn, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0.0f, "isLocal", true, "easeType", iTween.EaseType.easeOutElastic));
    }

	void Anim2()
	{
		// Random.Range with ints excludes the upper bound, so any of the three badge strings can
		// be picked.
		textToShow.text = BadgeNames[Random.Range(0,BadgeNames.Length)];
		foreach(GameObject i in objectsType6)
		{
			i.SetActive(true);
			// Each object grows in from ten times its size over 0.2 s.
			iTween.ScaleFrom(i,iTween.Hash("Scale",Vector3.one * 10,"time",0.2f,"delay",0,"easeType",iTween.EaseType.easeInOutBack ));
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);
		Time.timeScale = 1;
	}

	public void RetryLevelEditor()
	{
		// Clearing the flag lets LevelFinishTrigger report completion again in the editor.
		LevelEditorController.isLevelCompleted = false;
		MainView.mee.gotoEditScene ();
		Close ();
	}

    public void Open()
    {
        gameObject.SetActive(true);
	
		// Turns sharing on for levels 5, 10, 15 and so on, only when a toggle is assigned.
		if(LevelSelection_BikeMaster.SelectedLevel % 5 == 0 && LevelSelection_BikeMaster.SelectedLevel != 1 && canShare != null)
		{
			canShare.isOn = true ;
		}

		if(GameController.Instance != null)
		{
			GameController.Instance.Gamestatus = "Levelcomplete";
		}

		UpdatePageStatus ();
		// Each call to Open adds 1000 coins, so opening the panel twice pays twice.
		StoreManager.AddCoins (1000, false);
  		Invoke("SavetheGame",0.1f);
    }

	void SavetheGame()
	{
		
	}

	public void Replay()
	{
		AdMobManager._AdMobInstance.showInterstitial ();
		Close();
        Application.LoadLevel(Application.loadedLevel);
	}
    public void GoHome()
    {
		Debug.Log ("next  button clicked...."+gameConfigs.ismoreGamesShowing);
    	AdMobManager._AdMobInstance.showInterstitial ();
		loadingScreen.SetActive(true);
		loading.LoadTheLevel("MainMenu");
		
		GameController.totalFails = 0;
        BS_Menu.isNextLevelClicked = false;
    }
    public void NextLevel()
    {
		AdMobManager._AdMobInstance.showInterstitial ();
		loadingScreen.SetActive(true);
 		Debug . Log("next  button clicked...."+canShare.isOn);
		AllMenuController_BikeMaster.startwithPage = 1;
		loading.LoadTheLevel("MainMenu");
		
        GameController.totalFails = 0;
        BS_Menu.isNextLevelClicked = true;
        Debug.Log("next  button clicked....");
    }

	public void Shareit()
	{
		gameConfigs.mee . ShareNativePopup(gameConfigs.shareDynamicLink,"Wipeout Bike Rider "," I love playing this game,Amazing challenging levels to play","empty string data");
   		GameConfigs2015.myClicksfun ("FBSHARE");
	}

	public void ShareImg()
	{
		if (gameConfigs.mee != null) 
		{
			gameConfigs.mee . PostScreenshotAlreadyImg (capture.Mee.tex[0]);
			Debug.Log (">>>> Share Fb Image Here....."); 
		}
	}

    public void Publish()
    {
        LevelParser.mee.saveToServer(false);
		GameConfigs2015.myClicksfun ("PublishClick");
    }

	/// <summary>
	/// If the status already reads "Levelcomplete", the back press loads the main menu. Any open
	/// more-games popup is dismissed, and the status is then set back to "Levelcomplete".
	/// </summary>
	public void backClose()
	{
		if (GameController.Instance.Gamestatus == "Levelcomplete") 
		{
			loading.LoadTheLevel ("MainMenu");
		}
		if (ExitPageImage.obj != null && ExitPageImage.obj.moregamesPop.activeSelf) 
		{
			ExitPageImage.obj.ExitNo ();
		}
		GameController.Instance.Gamestatus = "Levelcomplete";
		BS_Menu.isNextLevelClicked = true;
	}

	public void UpdatePageStatus()
	{
		Debug.Log ("-- UpdatePageStatus "+BackNavController.pageNavigationStr);
		BackNavController.backfunctionEvent += new BackNavController.backFunction (checkBack);
		// Appends "_" and the object's name to the navigation string only if the name is not
		// already a substring of it. The checkBack handler is added on every call.
		if (!BackNavController.pageNavigationStr.Contains ("" + name)) {
			BackNavController.pageNavigationStr = BackNavController.pageNavigationStr +"_"+ name;
			BackNavController.Instance.Checklist (this.gameObject);
			Debug.Log (" add this Name " + name);
		}
		Debug.Log ("-- After Updating Status "+BackNavController.pageNavigationStr);
	}
	void checkBack()
	{
		if (gameObject.activeSelf) 
		{
		}
	}
}
