/*
 * Animates the level-fail panel on each enable. objectsType1 slide in from 100 units to the left,
 * objectsType2 grow from zero one after another, and a random fail line is shown. Close, Replay
 * and GoHome handle the buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelFail_BikeMaster : MonoBehaviour {

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public Text textToShow;
	private float val = 100;
	private string[] failText = new string[] {"Try  again now!","You Failed!","Track Crash!","Bike Busted!"};

	void OnEnable () {
		// Restores normal time so the tweens run even if the game was paused.
		Time.timeScale = 1 ;
		foreach(GameObject i in objectsType1)
		{
			iTween.MoveFrom(i,iTween.Hash("x",i.transform.position.x - val,"time",0.5f,"delay",0.0f));
		}
		float time = 0.5f;
		foreach(GameObject i in objectsType2)
		{
			iTween.ScaleFrom(i ,iTween.Hash("Scale" ,Vector3.zero, "time",1.0f,"delay",time));
			// Successive scale-ins start at 0.5, 0.7, 0.9 s and so on.
			time += 0.2f;
		}
		textToShow.text = failText[Random.Range(0,failText.Length)];
		if(Audiomanger.Obj != null)
		{
			Audiomanger.Obj.Levelfailsound();
		}
	}
	public void Close()
	{
		gameObject.SetActive(false);
		Time.timeScale = 1;
	}
	public void Open()
	{
		gameObject.SetActive(true);
	}
	public void Replay()
	{
		Close();
        Application.LoadLevel(Application.loadedLevel);
	}
	public void GoHome()
	{
		loading.LoadTheLevel("MainMenu");
		GameController.totalFails = 0;
	}
}
