/*
 * Runs a level-fail screen whose buttons are found by raycasting mouse clicks from targetCamera
 * and matching collider names. OnEnable hides the background for 0.5 s, plays the attached audio,
 * hides the pause button, sets the status to "Levelfail", registers with BackNavController, and
 * sets retryReady false to block input. Input is blocked until gameConfigs.LfAdDelayActive has
 * passed. Home and replay clicks show an interstitial and hand off to levelFail_BMRef. An
 * unlock-all page can also be shown, with a caption that alternates between levels and bikes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levelfail : MonoBehaviour {

	public GameObject Titleobj;
	public GameObject Home;
	public GameObject Replay;
	public GameObject Moregames;
	public GameObject Bg;
	public Camera targetCamera;
	public LevelFail_BikeMaster levelFail_BMRef;
    public GameObject pauseBtn;
    public GameObject LevelFail_CamPic;
    public GameObject UnLockAllLevelsAndBikesPage;
    public Text UnlockAllBikesText;
    /// <summary>
    /// Static, so the count carries across scene reloads; UpdatePageStatus wraps it through 0, 1,
    /// 2.
    /// </summary>
    private static int LevelFailCount;
    public static Levelfail Instance;
    private Sprite Spr1;
    public bool retryReady;
    private int unlockTextTurn;
	RaycastHit hit = new RaycastHit();

	void Start () {
        Instance = this;
        UnLockAllLevelsAndBikesPage.SetActive(false);
	}

	void OnEnable()
	{
		Bg.SetActive (false);
		Invoke ("adddelay", gameConfigs.LfAdDelay);
        Invoke("Enablebg", 0.5f);
        // Adds an AudioSource on the first enable only; later enables play the same one.
        if (GetComponent<AudioSource>() == null)
            gameObject.AddComponent<AudioSource>();
        GetComponent<AudioSource>().Play();
        pauseBtn.SetActive(false);
		retryReady = false ;
		Invoke ("MakeretryReadyTrue", gameConfigs.LfAdDelayActive);
		UpdatePageStatus ();
		if(GameController.Instance != null)
		{
			GameController.Instance.Gamestatus = "Levelfail";
		}

    }
	void MakeretryReadyTrue()
	{
		retryReady = true;
	}

	void adddelay ()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page, LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld);
       
    }
    void Enablebg()
    {
        Bg.SetActive(true);
       
    }
	void Update () {

		// Clicks are ignored until MakeretryReadyTrue fires.
		if (!retryReady)
			return;
		if(Input.GetMouseButtonDown(0))
		{	
			Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			// Physics.Raycast tests 3D colliders only, so these buttons need 3D colliders on
			// objects named "Home", "Levelreplay" or "Moregames".
			if (Physics.Raycast(ray, out hit)) 
			{
				
				Debug.Log(hit.collider.name);
				if(hit.collider.name == "Home")
				{
					AdMobManager._AdMobInstance.showInterstitial();
					Debug.Log("GO home");
					// Pops the clicked button down from 1.2 times its scale.
					iTween.ScaleFrom(hit.transform.gameObject,iTween.Hash("scale",hit.transform.localScale * 1.2f,"time",0.3f));
					levelFail_BMRef.GoHome();
				}
				else if(hit.collider.name == "Levelreplay")
				{
					AdMobManager._AdMobInstance.showInterstitial();
					iTween.ScaleFrom(hit.transform.gameObject,iTween.Hash("scale",hit.transform.localScale * 1.2f,"time",0.3f));
					levelFail_BMRef.Replay();
				}
				else if(hit.collider.name == "Moregames")
				{
					// Reacts only while the more-games popup is closed, and sets the status to
					// "Moregames".
					if(!ExitPageImage.obj.moregamesPop.activeSelf)
					{
						iTween.ScaleFrom(hit.transform.gameObject,iTween.Hash("scale",hit.transform.localScale * 1.2f,"time",0.3f));
						GameController.Instance.Gamestatus = "Moregames";
					}
				}

			}
		}
	}
	
	public void backClose()
	{
		// If the status already reads "Levelfail", the back press loads the main menu. Any open
		// more-games popup is dismissed, and the status is then set back to "Levelfail".
		if (GameController.Instance.Gamestatus == "Levelfail") 
		{
			loading.LoadTheLevel ("MainMenu");
		}
		if (ExitPageImage.obj != null && ExitPageImage.obj.moregamesPop.activeSelf) 
		{
			ExitPageImage.obj.ExitNo ();
		}
		GameController.Instance.Gamestatus = "Levelfail";
		BS_Menu.isNextLevelClicked = true;
	}

	public void UpdatePageStatus()
	{
		Debug.Log ("-- UpdatePageStatus "+BackNavController.pageNavigationStr);
		BackNavController.backfunctionEvent += new BackNavController.backFunction (checkBack);
		if (!BackNavController.pageNavigationStr.Contains ("" + name)) {
			BackNavController.pageNavigationStr = BackNavController.pageNavigationStr +"_"+ name;
			BackNavController.Instance.Checklist (this.gameObject);
			Debug.Log (" add this Name " + name);
		}
		Debug.Log ("-- After Updating Status "+BackNavController.pageNavigationStr);
        // Counts 1, 2 and then resets to 0 on the third call.
        LevelFailCount++;
        if(LevelFailCount == 3)
        {
            LevelFailCount = 0;
        }
    }

	void checkBack()
	{
		if (gameObject.activeSelf) 
		{
		}
	}

    public void ShowUnlockAllLevels()
    {
        UnLockAllLevelsAndBikesPage.SetActive(true);
        // unlockTextTurn cycles 0, 1, 0, 1, so the text switches between levels and bikes on each call.
        if(unlockTextTurn > 1)
        {
            unlockTextTurn = 0;
        }
        if(unlockTextTurn == 0)
        {
            unlockTextTurn++;
            UnlockAllBikesText.text = "Unlock All Levels";
        }
        else
        {
            unlockTextTurn++;
            UnlockAllBikesText.text = "Unlock All Bikes";
        }

    }
    public void HideUnlockAllLevels()
    {
        UnLockAllLevelsAndBikesPage.SetActive(false);
    }

    public void PurchaseAllLeveslAndBike()
    {
		// Records the click and closes the offer page.
		GameConfigs2015.myClicksfun ("BUYSTORE");
        HideUnlockAllLevels();
    }


}
