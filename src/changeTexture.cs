/*
 * Gives every renderer listed in changeAllTextures the WorldTexture_N resource for the selected
 * world, from 1 to 5, when the component starts; other world numbers leave textures unchanged. mee
 * points at the last instance started, so others can call changeMyTexture again.
 */
using UnityEngine;

public class changeTexture : MonoBehaviour {
	public GameObject[] changeAllTextures;
	public static changeTexture mee;
	// Use this for initialization
	void Start ()
	{
		mee=this;
		changeMyTexture ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changeMyTexture()
	{
		foreach(GameObject gameO in changeAllTextures)
		{
			if(SelectWorld_BM.selectedWorld==1)
			{
				// Renderer.material gives each object its own material copy, so the shared
				// material is left as it was.
				gameO.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_1") as Texture2D;

			}
			else if(SelectWorld_BM.selectedWorld==2)
			{
				gameO.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_2") as Texture2D;
			}

			else if(SelectWorld_BM.selectedWorld==3)
			{
				gameO.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_3") as Texture2D;
			}

			else if(SelectWorld_BM.selectedWorld==4)
			{
				gameO.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_4") as Texture2D;
			}
			else if(SelectWorld_BM.selectedWorld==5)
			{
				gameO.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_5") as Texture2D;
			}

		}
	}
}
