using UnityEngine;
using UnityEngine.UI;
public class createlevelsscroll : MonoBehaviour {
	public GameObject createbuttonsholder;
	private GUITexture hitareaforbuttons;
	int count=0;
	public Texture[] aaa;
	public static createlevelsscroll mee;
	public float alphaa=1f;
	int newCount=1;
	// Use this for initialization
	void Start () {
		mee=this;
		// The popup lists the saved levels when it first opens in this scene.
		setCreatedItems();
	}
	public void setCreatedItems()
	{
	print("creating previous level box Items" +PlayerPrefs.GetString("createulevels"));
		// Saved names are joined by '_'. Entries of two characters or fewer are skipped, including
		// empties from leading or doubled separators.
		string[] levelCodes= PlayerPrefs.GetString("createulevels").Split('_');
		for(int i=0;i<levelCodes.Length;i++){
			if(levelCodes[i].Length>2){
		// Tiles are placed by their index in the split list, 1/5.3 apart, so skipped entries leave
		// gaps.
		GameObject tileNew=Instantiate(Resources.Load("Createlvlgroup"), new Vector3(0.01f+i/5.3f,0.01f,1), Quaternion.identity)as GameObject;
			tileNew.name="tile"+(i+1);
			tileNew.transform.parent = createbuttonsholder.transform;
			print(tileNew+"ffff"+levelCodes[i]+"iteams");
			tileNew.GetComponent<prevCreated>().levelName=levelCodes[i];
			
		}
		}
		
	}
	// Update is called once per frame
	void Update () {
	}
}
