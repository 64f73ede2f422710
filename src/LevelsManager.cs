/*
 * Builds a campaign level scene. On Awake it spawns the chosen level prefab, picks a skybox by
 * level index and adds the background; in multiplayer, Start measures the race length to the
 * finish trigger.
 */
using UnityEngine;


public class LevelsManager : MonoBehaviour
{
	
	public Material[] WorldSky;
	public GameObject[] Levels_Bg;
	public GameObject[] levels_w1;
	public GameObject[] levels_w2;
	public GameObject[] levels_w3;
	public GameObject[] levels_w4;
	public GameObject[] levels_w5;
	public GameObject[] MainLevels;
	public static int levelToLoad;
	GameObject gob;
	
	void Awake ()
	{
		print(levelToLoad+"GOT NO: a d "+RenderSettings.ambientSkyColor);
		gob = Instantiate (MainLevels [levelToLoad]);
		Debug.Log ("SceneLoaded");
		// Index 0 to 14 uses sky 0, 15 to 29 uses sky 1, and 30 to 39 uses sky 2; other indices
		// keep the scene's skybox.
		if (levelToLoad >= 0 && levelToLoad<15) {
			RenderSettings.skybox = WorldSky [0];
			Debug.Log ("Sky 0");			
		}
		else if (levelToLoad >= 10 && levelToLoad < 30) {
			RenderSettings.skybox = WorldSky [1];
			Debug.Log ("Sky 1");
		}
		else if (levelToLoad >= 20 && levelToLoad < 40) {
			RenderSettings.skybox = WorldSky [2];
			Debug.Log ("Sky 2");
		}
		
		Instantiate (Levels_Bg [0]);
	}
	public static LevelsManager Instance = null;
	void  Start ()
	{
		Instance = this;
		if (Menu_BikeMaster.IsMultiPlayer) {
			BikeUpgrade.Instance.FinalPosition = gob.GetComponentInChildren<LevelFinishTrigger> ().transform.position;
			// Only the horizontal gap is measured: start x 10 and finish x 260 give 250.
			BikeUpgrade.Instance.distance=Mathf.Abs(BikeUpgrade.Instance.StartPosition.x-BikeUpgrade.Instance.FinalPosition.x);
		}

	}
	
	public static string GetThemeFrmLvl (int lvl)
	{
		string theme = string.Empty;

		return(theme);
	}
}
