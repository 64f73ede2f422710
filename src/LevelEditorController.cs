/*
 * Routes level outcomes for the editor and user-level scenes through two static events.
 * NotifyLevelComplete and NotifyLevelFail raise them, and the enabled instance attaches its
 * handlers in OnEnable and removes them in OnDisable. On completion it adds the run's score to the
 * stored total, opens the complete panel after 1.5 s, spawns celebration particles and sets the
 * completed flags; in the "LevelEditor" scene it also saves the level to the server. On failure it
 * returns to the edit scene, or in "LEVEL_USERS" opens the fail panel, then runs the fail-page
 * actions after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LevelEditorController : MonoBehaviour {

	public LevelFail_BikeMaster lvlFialScriptRef;
	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	public Pause_BikeMaster pauseScriptRef;
	public publishPop_BM publishScriptRef;
	public delegate void LevelComplete();
	public delegate void LevelFail();

	public static int TotalScore=0 ;
	public static LevelEditorController instance ;
	/// <summary>
	/// Thirty values from 1000 to 15500 in steps of 500; levelscores below holds the same sequence.
	/// </summary>
	public 	static int[] fixedscores = new int[] { 1000,1500,2000,2500,3000,3500,4000,4500,
		5000,5500,6000,6500,7000,7500,8000,8500,9000,9500,10000,
		10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500
	};

	public static int [] levelscores = new int[] { 1000,1500,2000,2500,3000,3500,4000,4500,5000,
		5500,6000,6500,7000,7500,8000,8500,9000,9500,10000,10500,11000,11500,
		12000,12500,13000,13500,14000,
		14500,15000,15500
	};
	public static int starsCollected = 0 ;
	public static Vector3 savepoint=Vector3.one;
	public static bool isLevelCompleted = false ;
	/// <summary>
	/// Static so that NotifyLevelComplete can store the finish position before raising the event,
	/// for showLevelCompAnim to read.
	/// </summary>
	private static Vector3 lcEffectsPos = Vector3.zero;

	public GameObject GameOver;
	public static event LevelComplete levelCompleteEvent;
	public static event LevelFail levelFailEvent;

	public Text[] summaryTxts;
	private int flips = 0 ;
	private int LvlScore;
	/// <summary>
	/// showLevelCompAnim reads only the first three entries.
	/// </summary>
	private float[] xOffsets = new float[] {3, 1.5f, 0, 3, 1.5f, 0};

	void Start()
	{
		instance = this;
		gameConfigs.mee.runActions (gameConfigs.INGAME_page, LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld);
	}

	void OnApplicationPause()
	{
		// Opens the pause panel only while the level is neither completed nor failed.
		if (!isLevelCompleted && !ExitPageImage.isLevelFailed) {
			if (pauseScriptRef != null) {
				pauseScriptRef.Open ();
			}
		}
	}

	void OnEnable()
	{
		levelFailEvent = levelFailEvent + levelFailed ;
		levelCompleteEvent = levelCompleteEvent + levelCompleted ;
		// Resets the shared flags so the new run's finish trigger and pause handling work again.
		isLevelCompleted = false;
		ExitPageImage.isLevelCompleted = false;
		ExitPageImage.isLevelFailed = false;
	}
	void OnDisable()
	{
		// Detaching here keeps the static events from calling a disabled or destroyed instance
		// after a scene change.
		levelFailEvent = levelFailEvent - levelFailed ;
		levelCompleteEvent = levelCompleteEvent - levelCompleted ;
	}
	
	void levelFailed()
	{
		Debug.Log("-- level failed");

        // Outside "LEVEL_USERS" a failure clears the bike and returns straight to the edit scene
        // instead of opening the fail panel.
        if (Application.loadedLevelName != "LEVEL_USERS")
        {
            RBike.obj.ClearBikeSet();
            MainView.mee.gotoEditScene();
        }
        else
        {
            lvlFialScriptRef.Open();
		}

		if(SoundManager.obj != null)
		{
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (1, 0.5f);
			SoundManager.obj.stopBikeSound ();
		}
		Invoke ("failRunActions", gameConfigs.LfAdDelay);
		ExitPageImage.isLevelFailed = true;
	}

	void failRunActions()
	{
		gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page, LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld);
	
	}

	void levelCompleted()
	{
		Debug.Log ("editor complete....");
		// The summary sets LvlScore before it is added to the stored total.
		if (Application.loadedLevelName == "LEVEL_USERS") 
		{
			DisplaySummary ();
		}
		// The stored total defaults to 0. For example, a stored 1200 plus a LvlScore of 350 saves
		// 1550. Outside "LEVEL_USERS" nothing here sets LvlScore.
		TotalScore = PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0);
		TotalScore += LvlScore;
		PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore, TotalScore);
		if(SoundManager.obj != null)
		{
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (0, 1f);
		}
		// MonoBehaviour.Invoke calls the panel's Open after 1.5 s.
		lvlCompleteScriptRef.Invoke ("Open", 1.5f);
		StartCoroutine (showLevelCompAnim ());
		if(SoundManager.obj != null)
		{
			SoundManager.obj.PlaySource3Clip (0, 0, " no char sound");
		}
		StopCamera ();
		Debug.Log ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1));
		Invoke ("RunActionsLC", gameConfigs.LcAdDelay);
		if(Application.loadedLevelName == "LevelEditor" && LevelParser.mee != null)
		{
			LevelParser.mee.saveToServer (true);
		}
	}
	void RunActionsLC()
	{
		if (gameConfigs.mee != null) 
		{
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page, LevelSelection_BikeMaster.SelectedLevel, SelectWorld_BM.selectedWorld);
		}
	}
	void DisplaySummary()
	{
		// The integer Random.Range gives 100 to 499. The total line previews the stored total plus
		// this score, which matches what levelCompleted then saves.
		LvlScore = Random.Range (100, 500);
		summaryTxts [0].text = "Level Score :   " + LvlScore;
		summaryTxts [1].text = "FLips :    0";
		summaryTxts [2].text = "Total Score :   " + (PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0) + LvlScore);
	}
	void StopCamera()
	{
		// These flags block LevelFinishTrigger from reporting completion again and stop the pause
		// panel from opening.
		isLevelCompleted = true;
		ExitPageImage.isLevelCompleted = true;
	
	}

	public static void NotifyLevelFail() 
	{
		Debug.Log("Notifying level fail.. in level editor "+Application.loadedLevelName);
		// Requires an enabled instance to have subscribed in OnEnable, since the event is raised
		// directly.
		levelFailEvent();
	}

	public static void NotifyLevelComplete(Vector3 position)
	{
		lcEffectsPos = position;
		Debug.Log("pos to celebrate");
		levelCompleteEvent();
	}

	IEnumerator showLevelCompAnim ()
	{
		GameObject eff = Instantiate (GameEffectsControler.instance.particleSystems [0]);
		// Subtracting a negative y places the first effect 3 units above the finish and 3 units to
		// its left.
		eff.transform.position = lcEffectsPos - new Vector3 (xOffsets [0], -3, 0);
		// Spawns three end effects 0.5 s apart, at x offsets of 3, 1.5 and 0 from xOffsets.
		for (int i = 0; i < 3; i++) {
			eff = Instantiate (GameEffectsControler.instance.EndParticleEffects [i]);
			eff.transform.position = lcEffectsPos - new Vector3 (xOffsets [i], 0, 0);
			yield return new WaitForSeconds (0.5f);
		}
	}

	public void moreGames()
	{
		gameConfigs.moreGames ();
	}

	public void GoHome()
	{
		loading.LoadTheLevel ("MainMenu");
	}

	public void CheckBack()
	{
		// Back presses are ignored while the parser's loading screen is visible.
		if (LevelParser.mee != null && LevelParser.mee.loadingscreen.activeSelf)
			return;
		if (MainView.nowinTestMode || !MainView.nowinTestMode) 
		{
			ExitPageImage.obj.editorExitPop.SetActive (true);
		}
		else 
		{
			AllMenuController_BikeMaster.startwithPage = 2;
			loading.LoadTheLevel ("MainMenu");
		}
	}

	public void ShowPublish(string code)
	{
		// Open runs first so the panel is active before the code is written into it.
		publishScriptRef.Open();
		publishScriptRef.ShowPublishedCode(code);
	}

	public void Continue_UserLevel()
	{
		AllMenuController_BikeMaster.startwithPage = 2 ;
		loading.LoadTheLevel("MainMenu");
	}
}
