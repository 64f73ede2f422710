/*
 * Prepares a level scene: applies the skybox and theme chosen in the menu, loads the level's
 * objects, then puts the "Crash" object 30 units below the lowest default-layer object found under
 * y -6. Update hands each crash to the Levelfail component once, and resetBikea swaps the bike for
 * a fresh one after 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class Crashsetup : MonoBehaviour
{

	GameObject[] objects;
	float[] temp1;
	int i;
	GameObject originalBike, dummyBike;
	public Material[] skybox;
	public GameObject NewlevelCompletesetup;	
	public static Crashsetup mee;
	float Lowestvaluey =0f;
	public GameObject[] themes;
	// Use this for initialization
	void Start ()
	{
		mee = this;
		if (LevelParser.mee) {
			RenderSettings.skybox = skybox [Menu.skyboxnumber];
			ChangeThemeTo (Menu.skyboxnumber);
		}
		print ("Level_User Menu.skyboxnumber" + Menu.skyboxnumber);
		// Runs before the scan so the loaded objects are counted too.
		LevelParser.loadMyObjectsAfterSceneLoad ();
		objects = FindObjectsOfType<GameObject> ();

		dummyBike = GameObject.Find ("Playerpos");
		originalBike = GameObject.Find ("modified_arj5_3_orgnew(Clone)");
		for (int i = 0 ; i < objects.Length ; i++)
		{
			if (objects[i].gameObject.layer==0) //only default layer gameobjects checks
			{
			if(objects[i].gameObject.transform.position.y<-6)
			{
			if(objects[i].gameObject.transform.position.y<0)
			{
			
				if(Lowestvaluey > objects[i].gameObject.transform.position.y)
				{
					Lowestvaluey = objects[i].gameObject.transform.position.y;
				}
			 	print("Lowest point " + Lowestvaluey);
			}

			}
			}
		}
		// Lowestvaluey starts at 0, so with nothing below -6 the Crash object lands at -30; a
		// lowest point of -12 puts it at -42.
		Lowestvalue ();
	}
	void Awake()
	{
		
	}
	void Lowestvalue()
	{

		
	
		GameObject.Find ("Crash").transform.position = new Vector3 (GameObject.Find ("Crash").transform.position.x, Lowestvaluey-30, GameObject.Find ("Crash").transform.position.z);
	}
	// Update is called once per frame
	void Update ()
	{
		if (Motorcycle_Controller.crash==true) {
			
			GameObject.Find("Levelfail").GetComponent<Levelfail>().enabled = true;
			
			Motorcycle_Controller.crash = false;
		}
	}
	
	public IEnumerator resetBikea(){
		yield return new WaitForSeconds(.1f);
		Destroy (originalBike);
		originalBike = Instantiate (Resources.Load ("modified_arj5_3_orgnew")) as GameObject;
		// A save point equal to Vector3.one sends the new bike to the Playerpos marker instead.
		if (GameController.savepoint != Vector3.one) {
			originalBike.transform.position = GameController.savepoint;
		} else {
			InitBikePosi ();
		}
		
		
	}
	
	public void InitBikePosi(){
		originalBike.transform.position = dummyBike.transform.position;
	}

	public void ChangeThemeTo(int val)
	{
		// Hides every theme first so only the one at val stays active.
		for (int iter = 0; iter < themes.Length; iter++) 
		{
			themes [iter].SetActive (false);
		}
		themes [val].SetActive (true);
	}
}
