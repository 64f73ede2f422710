/*
 * Loads, saves and publishes user-made levels kept as small XML strings, and also runs an
 * on-screen countdown and a version check. A level is read from PlayerPrefs or from LevelServer,
 * its skybox and end distance go into Menu, its el nodes are kept in the static allnodes, and then
 * a scene is loaded. Once that scene exists, loadMyObjectsAfterSceneLoad turns those nodes into
 * objects. Saving goes the other way: MainView.allobjs is written out by getallobj_str and either
 * kept in PlayerPrefs or uploaded, and Update picks up the upload outcome through two flags. Level
 * lists in PlayerPrefs are underscore-joined strings of level names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System;
using System.Net;
using System.Text;
using System.Globalization;


using System.Linq;
using UnityEngine.Serialization;





public class LevelParser : MonoBehaviour
{
	public GUIStyle spublishStyle;
	private string[] atoz = new string[] {"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "k", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

	private string XmlizedString = "<main></main>";
	private string timedis;
	private float sec;
	private int min;
	private int hou;

	public static GUIText displaytimer;


	/// <summary>
	/// Static handle to the running instance, set in Start; DontDestroyOnLoad keeps the object
	/// alive across the scene loads this class triggers.
	/// </summary>
	public static LevelParser mee;
	/// <summary>
	/// Name of the level last requested through getLevelDataAt; it is the PlayerPrefs key of a
	/// local level and is added to ulevelss once its objects are built.
	/// </summary>
	private static string levelpath = string.Empty;
	/// <summary>
	/// Set from outside to restart the countdown at 23:59:60; Update clears it on the next frame.
	/// </summary>
	public static bool dialychallenge;
	public static bool startime = false;

	public UnityEngine.GUITexture preloaderScreen;
	public UnityEngine.GUITexture publishpopup;
	public UnityEngine.GUITexture publishpopupokbtn;
	public Material[] skybox;
	/// <summary>
	/// Starts as the empty child list of a new document, so loadMyObjectsAfterSceneLoad builds
	/// nothing until parseLevelXMLAndCreateObjs has filled it.
	/// </summary>
	public static XmlNodeList allnodes = new XmlDocument ().ChildNodes;

	private string countPlayedURL = "http://game-levels.example/levels/totalplayed.php?levelname=";
	private string versioncheckurl = "http://game-levels.example/levels/currentversion.php";
	/// <summary>
	/// Compared as an integer with the number the version URL returns.
	/// </summary>
	private string mycurrentVerion = "21";

	void Start ()
	{
		loadingscreen.gameObject.SetActive(false);
		DontDestroyOnLoad (gameObject);
		DontDestroyOnLoad (this);
		mee = this;
		startime = true;
		sec = 0;
		min = 0;
		hou = 0;
		displaytimer = GameObject.Find ("CountDowntimer").GetComponent<GUIText> ();
		displaytimer.fontSize = Screen.width / 60;
	
		// Empty list strings are created up front so later GetString, Contains and Length checks
		// work on a known value.
		if (!PlayerPrefs.HasKey ("ulevelss")) {
			PlayerPrefs.SetString ("ulevelss", string.Empty);
		}

		if (!PlayerPrefs.HasKey ("createulevels")) {
			PlayerPrefs.SetString ("createulevels", string.Empty);
		}
		print ("facebook Inteddd..");

		// Runs the version check as a coroutine started by name; it shows the update popup when
		// the server's number differs.
		StartCoroutine ("getCurrentVerion");
	}


	public void getLevelDataAt (string id, bool local)
	{

	
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			print ("no internet connection Error..");

			gameConfigs.mee.jarToast(" No Internet connection");

			loadingscreen.gameObject.SetActive(false);


		}
		print ("InterNet..?" + Application.internetReachability);
		// Removes every object of the current level, destroying from the front until the shared
		// list is empty.
		while (MainView.allobjs.Count > 0) {
			Destroy (MainView.allobjs [0]);
			MainView.allobjs.RemoveAt (0);
		}
		

		levelpath = id;
		if (local) {
			Debug.Log ("started loading Locallll level xml..." + levelpath + " data=" + PlayerPrefs.GetString (levelpath));
			XmlDocument xmlDoc = new XmlDocument ();
			// A null resolver keeps the parser from fetching external resources the XML might
			// refer to.
			xmlDoc.XmlResolver = null;
			
			// A local level's XML is stored in PlayerPrefs under its own name, as localSaveFun
			// writes it.
			xmlDoc.LoadXml (PlayerPrefs.GetString (levelpath));
			parseLevelXMLAndCreateObjs (xmlDoc);
			
		} else {
			ShowLoading();
			Debug.Log ("started loading Serverrrrr level xml....w8");
			readDataOneLevelready ();
		}
		
		
	}
	void ShowLoading(){
		loadingscreen.gameObject.SetActive(true);

		
	}
	
	void HideLoading(){
		loadingscreen.gameObject.SetActive(false);
		
		
	}
	/// <summary>
	/// Takes the level of levelpath from the level server and opens it as a local one is opened.
	/// </summary>
	public void readDataOneLevelready ()
	{
		// The download finishes before the loading screen is hidden, and a null result is treated
		// as a missing level.
		byte[] data = LevelServer.Download (levelpath);
		HideLoading ();
		if (data == null) {
			gameConfigs.mee.jarToast ("Level " + levelpath + " not found");
			return;
		}
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml (Encoding.UTF8.GetString (data));
		// The play-count ping is sent only for server levels, and it starts before the scene
		// change begins.
		StartCoroutine (hitCountPlay (levelpath));
		parseLevelXMLAndCreateObjs (xmlDoc);
	}


	/// <summary>
	/// Reads the level header and keeps the el nodes. It then loads the editor scene when an
	/// existing level is being edited and the play scene otherwise; objects are built later from
	/// allnodes.
	/// </summary>
	void parseLevelXMLAndCreateObjs (XmlDocument xmlDoc)
	{
		print ("level loaded and skyno before==" + Menu.skyboxnumber);
		allnodes = xmlDoc.GetElementsByTagName ("el");

		XmlNodeList levelItems = xmlDoc.GetElementsByTagName ("levels");



		// skyno holds the skybox and the end distance joined by '_': '3_2' gives skyboxnumber 3
		// and lvldistance 2.
		String[] skynos = levelItems [0].Attributes.GetNamedItem ("skyno").Value.Split (new char[]{ '_' });
		Menu.skyboxnumber = int.Parse (skynos [0]);
		Menu.lvldistance = int.Parse (skynos [1]);

		print ("level loaded and skyno==" + Menu.skyboxnumber + " end distanceis=" + Menu.lvldistance);

		
		Debug.Log ("found all objects in XMl= " + allnodes.Count);
		
		

		if (prevCreated.lvledit) {
			print ("rrr");
			loading.LoadTheLevel ("LevelEditor");
		} else {
			loading.LoadTheLevel ("LEVEL_USERS");
		}
	}

	/// <summary>
	/// Builds every saved object from allnodes once the level scene exists, then moves the finish
	/// marker and records the level as played.
	/// </summary>
	public static void  loadMyObjectsAfterSceneLoad ()
	{
		
		foreach (XmlNode node in allnodes) {
			string obj_id = node.Attributes.GetNamedItem ("name").Value;
			string xx = node.Attributes.GetNamedItem ("xx").Value;
			string yy = node.Attributes.GetNamedItem ("yy").Value;
			string rotzz = node.Attributes.GetNamedItem ("rotz").Value;
			
			// The name attribute picks a prefab under Resources/OBJECTS. Coordinates are parsed
			// with the invariant culture, so '1.5' reads the same on any device locale, matching
			// how getallobj_str writes them.
			GameObject obj = Instantiate (Resources.Load ("OBJECTS/" + obj_id), new Vector3 (float.Parse (xx, CultureInfo.InvariantCulture), float.Parse (yy, CultureInfo.InvariantCulture), 0), Quaternion.identity) as GameObject;
			obj.transform.eulerAngles = new Vector3 (0, 0, float.Parse (rotzz, CultureInfo.InvariantCulture));
			// Restoring the prefab name, instead of keeping the '(Clone)' suffix Instantiate adds,
			// keeps it usable as the resource name when the level is saved again.
			obj.name = obj_id;
			MainView.allobjs.Add (obj);
			
			if (prevCreated.lvledit) {
				// In the editor the objects also go into the editor's inventory list.
				RTController.InventortList.Add (obj);
			}
			
		}
		
		
		Debug.Log (" before setting lvl dist " + GameObject.Find ("LevelComplete_End") + " and " + GameObject.Find ("Endpoint" + Menu.lvldistance));
		if (GameObject.Find ("LevelComplete_End")) {
			
			// The finish object is placed at the Endpoint object whose number is lvldistance, for
			// example Endpoint2 for distance 2.
			GameObject.Find ("LevelComplete_End").transform.position = GameObject.Find ("Endpoint" + Menu.lvldistance).transform.position;
			Debug.Log (" levelEndPoint position has been set to " + Menu.lvldistance);
		}
		print (PlayerPrefs.GetString ("ulevelss") + "...levelpath" + levelpath);
		// The played-levels list is checked with Contains over the whole joined string before the
		// name is appended.
		if (!PlayerPrefs.GetString ("ulevelss").Contains (levelpath)) {
			print ("loadMyObjectsAfterSceneLoad saved levelcodes in local database=" + PlayerPrefs.GetString ("ulevelss"));
			print (PlayerPrefs.GetString ("ulevelss").Length + "    Length");
			// A list shorter than two characters counts as empty, so the first name is stored
			// without a leading '_': '' becomes '123456', then '123456_654321'.
			if (PlayerPrefs.GetString ("ulevelss").Length < 2) {
				PlayerPrefs.SetString ("ulevelss", PlayerPrefs.GetString ("ulevelss") + levelpath);
				
			} else {
				PlayerPrefs.SetString ("ulevelss", PlayerPrefs.GetString ("ulevelss") + "_" + levelpath);
				
			}
			//add skno to savesugnettings
			
			PlayerPrefs.SetInt (levelpath + "skyboxnumber", Menu.skyboxnumber);
		}
		
	}
	public GameObject loadingscreen;




	/************** Uplaod  method start ***********/

	private byte[] bytes;
	public static string _FileName;
	public bool UploadError = false;
	public bool Uploaddone = false;
	
	/// <summary>
	/// Clears both flags, then sets exactly one of them from LevelServer.Upload's result;
	/// saveToServer must already have set bytes and _FileName.
	/// </summary>
	public void UploadXMLDataToParse ()
	{
		UploadError = false;
		Uploaddone = false;
		// The server's answer is handled by UpdateMeForUpLoadxMLParse on the next frame.
		if (LevelServer.Upload (_FileName, bytes)) {
			Uploaddone = true;
		} else {
			UploadError = true;
		}

	}

	public UnityEngine.GUITexture updateBtn;
	public UnityEngine.GUITexture UpdatePopup;
	public UnityEngine.GUITexture CloseBtn;
	/// <summary>
	/// Called every frame from Update; it acts once per upload because each branch clears its own
	/// flag first.
	/// </summary>
	void UpdateMeForUpLoadxMLParse ()
	{
		if (Uploaddone) {
			Uploaddone=false;
			if(loadingscreen){
				loadingscreen.SetActive(false);
			}

			// lastlevel always gets a '_' before the new name, even when it was empty.
			PlayerPrefs.SetString ("lastlevel", PlayerPrefs.GetString ("lastlevel")+"_"+_FileName);

			MainView.mee.checkLevels ();
			print ("xml saving done in server"+_FileName);
			LevelEditorController.instance.ShowPublish (_FileName+string.Empty);
			// On first publish the level joins createulevels along with its skybox, distance and
			// author name; the published mark below is set every time.
			if (!PlayerPrefs.GetString ("createulevels").Contains (_FileName)) {
				print ("saved level in local database=" + PlayerPrefs.GetString ("createulevels"));
				if (PlayerPrefs.GetString ("createulevels").Length < 2) {
					PlayerPrefs.SetString ("createulevels", PlayerPrefs.GetString ("createulevels") + _FileName);
					
				} else {
					PlayerPrefs.SetString ("createulevels", PlayerPrefs.GetString ("createulevels") + "_" + _FileName);
					
				}
				//add skno to savesugnettings

				PlayerPrefs.SetInt (_FileName + "skyboxnumber", Menu.skyboxnumber);
				PlayerPrefs.SetInt (_FileName + "lvldistance", Menu.lvldistance);
				PlayerPrefs.SetString (_FileName + "uname", PlayerPrefs.GetString (PlayerPrefManager.Last_UserName));

			}
			PlayerPrefs.SetString (_FileName + "ispublished", "true");
			print ("kemo allcreatedlevels stored=" + PlayerPrefs.GetString ("createulevels") + " ispublished data=" + _FileName + "ispublished");
			print ("storeToServer success...");
			GameConfigs2015.myClicksfun("PublishDone");
		} else if (UploadError) {
			UploadError = false;
		   if(loadingscreen){
				loadingscreen.SetActive(false);
		   }
			// A failed upload falls back to a local save and a toast instead of the publish
			// screen.
			localSaveFun();
			gameConfigs.mee.jarToast("Internet Error..!");
			
			localSaveFun ();
			gameConfigs.mee.jarToast("Internet error.. Level "+_FileName+" Saved in Local..!");


			

			GameConfigs2015.myClicksfun("PublishERROR");
		}
	}
	/************** Update method for uplaod end ***********/


	private byte[] StringToUTF8ByteArray (string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding ();

		return encoding.GetBytes (pXmlString);
	}

	/// <summary>
	/// Works only in the LevelEditor scene. The XML is built first, then the name is chosen: an
	/// edited level keeps its overwrite name, and a new one gets a random code.
	/// </summary>
	public void saveToServer (bool local)
	{

		if (Application.loadedLevelName != "LevelEditor") {
			print ("you are not into LevelEditor saveToServer Not Works..");
			return;
		}



		XmlizedString = getallobj_str ();



		if (prevCreated.lvledit) {

			_FileName = prevCreated.overwriteLevelName;
			print ("Same file saving Overwrite...");
		} else {
			_FileName = randomIDGenerator ();
			print ("New file saving..."+_FileName);
			
		}


		if (local) {
			
			localSaveFun ();
		} else {



			if(loadingscreen){
				loadingscreen.gameObject.SetActive(true);
				
			}

			// The UTF-8 bytes are kept in a field because UploadXMLDataToParse reads them from
			// there.
			bytes = StringToUTF8ByteArray (XmlizedString);
			UploadXMLDataToParse ();
		}

	}

	/// <summary>
	/// Writes the XML under the level's name. On first save it registers the level in
	/// createulevels, stores its metadata under the name plus a suffix, and marks it unpublished.
	/// </summary>
	void localSaveFun ()
	{
		PlayerPrefs.SetString (_FileName, XmlizedString);
		if (!PlayerPrefs.GetString ("createulevels").Contains (_FileName)) {
			print ("saved prev level in local database=" + PlayerPrefs.GetString ("createulevels"));
			if (PlayerPrefs.GetString ("createulevels").Length < 2) {
				PlayerPrefs.SetString ("createulevels", PlayerPrefs.GetString ("createulevels") + _FileName);
				
			} else {
				PlayerPrefs.SetString ("createulevels", PlayerPrefs.GetString ("createulevels") + "_" + _FileName);
				
			}
			//add skno to savesugnettings
			
			PlayerPrefs.SetInt (_FileName + "skyboxnumber", Menu.skyboxnumber);
			PlayerPrefs.SetInt (_FileName + "lvldistance", Menu.lvldistance);
			PlayerPrefs.SetString (_FileName + "ispublished", "false");
			PlayerPrefs.SetString (_FileName + "uname", PlayerPrefs.GetString (PlayerPrefManager.Last_UserName));
			// Switching to edit mode with this name makes the next save overwrite this level
			// instead of creating a new code.
			prevCreated.overwriteLevelName=_FileName;
			prevCreated.lvledit=true;
		}
		
		print ("saved to local =" + PlayerPrefs.GetString ("createulevels") +" "+_FileName+"uname="+PlayerPrefs.GetString ( _FileName + "uname"));
	}
	/// <summary>
	/// Builds six digits with the integer Random.Range, whose upper bound is exclusive, so each
	/// digit is 1 to 8, for example '481726'.
	/// </summary>
	string randomIDGenerator ()
	{
		
		return UnityEngine.Random.Range (1, 9) + "" + UnityEngine.Random.Range (1, 9) + "" + UnityEngine.Random.Range (1, 9) + "" + UnityEngine.Random.Range (1, 9) + "" + UnityEngine.Random.Range (1, 9) + "" + UnityEngine.Random.Range (1, 9);
	}

	/// <summary>
	/// Writes the header, then one el element per object with position x, y and z rotation in the
	/// invariant culture; destroyed entries test false and are skipped.
	/// </summary>
	string getallobj_str ()
	{

		string xmlstrr = "<levels skyno='"+Menu.skyboxnumber+"_"+Menu.lvldistance+"'>";

	
		print ("getAllObjs=" + MainView.allobjs + "_" + MainView.allobjs.Count);
		foreach (GameObject gob in MainView.allobjs) {
			if (gob) {
				xmlstrr += "<el name='" + gob.name + "' xx='" + gob.transform.position.x.ToString (CultureInfo.InvariantCulture) + "' yy='"
						+ gob.transform.position.y.ToString (CultureInfo.InvariantCulture) + "' rotz='" + gob.transform.eulerAngles.z.ToString (CultureInfo.InvariantCulture) + "' />";
			}
		}
		xmlstrr = xmlstrr + "</levels>";
		
		Debug.Log ("Saving XML=" + xmlstrr);
		return xmlstrr;
	}
	public UnityEngine.GUITexture UpdatePopup2;
	/// <summary>
	/// Handles the upload result, clicks on the update popup and the countdown each frame.
	/// </summary>
	void Update ()
	{
		UpdateMeForUpLoadxMLParse ();
		

	
		if (Input.GetMouseButtonDown (0)) {
			forerrorpop (Input.mousePosition);
		}

		// A daily challenge restarts the countdown at 23 hours, 59 minutes and 60 seconds.
		if (dialychallenge) {
			dialychallenge = false;
			sec=60;
			min=59;
			hou=23;
		}
	if(startime) {
		              
		sec -= Time.deltaTime; 
		// When the seconds fall into the 0 to 1 range and minutes remain, the seconds refill to 60
		// and one minute is taken.
		if(Mathf.Floor(sec)==0 && min != 0){		
			sec = 60;
			min=min-1;
		}
			
		// When minutes run out an hour is taken and minutes refill to 60, the last hour too; the
		// hour stays at zero at the end.
		if(min==0){
			hou=hou-1;
			if(hou<0){
				hou=0;
			}
			else{
				min = 60;
			}
		}
			
		// Shown as h:m:s with whole seconds and no zero padding, for example '23:59:42'.
		timedis=hou+":"+ min+":"+ Mathf.Floor(sec);
		displaytimer.text = timedis;
	}

	
			
		// This check sits outside the countdown block. After dialychallenge refills sec to 60 it
		// turns startime back on, and once sec reaches zero it stops the countdown.
		if(sec<=0){
			               startime = false;
		}
		else{
			startime=true;
		}
		

		

	}

	/// <summary>
	/// Hit-tests a click against the update popup's buttons using their screen rectangles. Update
	/// opens the store page; close slides the popup off screen over 0.5 s and loads the Menu scene
	/// one second later.
	/// </summary>
	void forerrorpop(Vector2 poss){

		if(updateBtn.GetComponent<GUITexture>().GetScreenRect().Contains(poss)){

			Application.OpenURL("market://details?id=com.timuzgames.wipeoutbikerider");
		}

		if(CloseBtn.GetComponent<GUITexture>().GetScreenRect().Contains(poss)){
			Premenu.runWithOutStop=true;
			iTween.MoveTo(UpdatePopup.gameObject, iTween.Hash("y", -0.45, "time", 0.5f, "delay",0, "easetype", "easeInExpo"));
			iTween.MoveTo(updateBtn.gameObject, iTween.Hash("y", -0.48, "time", 0.5f, "delay",0, "easetype", "easeInExpo"));
			iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y", -0.65, "time", 0.5f, "delay",0, "easetype", "easeInExpo"));
			Invoke("gomenuf",1);
		}
	}

	void gomenuf(){
		
		Application.LoadLevel ("Menu");
	}
	/// <summary>
	/// Reads at most the first 80 characters of a 2xx response; any other status or any exception
	/// gives an empty string. All 80 buffer slots are appended, so a shorter body ends in '\0'
	/// characters.
	/// </summary>
	public string GetHtmlFromUri (string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create (resource);
		try {
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse ()) {
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess) {
					using (StreamReader reader = new StreamReader (resp.GetResponseStream ())) {
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document feel free to 
						//adjust (probably stay under 300)
						char[] cs = new char[80];
						reader.Read (cs, 0, cs.Length);
						foreach (char ch in cs) {
							html += ch;
						}
					}
				}
			}
		} catch {
			return string.Empty;
		}
		return html;
	}

	/// <summary>
	/// Cuts the name at its first '.' before sending it, so '123456.xml' is reported as '123456';
	/// the response only decides whether a log line is printed.
	/// </summary>
	IEnumerator hitCountPlay(string lvl){
		if (lvl.Contains (".xml")) {
			lvl=lvl.Split('.')[0];
		} 
		WWW www = new WWW (countPlayedURL + lvl);
		Debug.Log ("play count incrementor" + lvl);
		yield return www;
		
		if (www.error == null) {
			print ("added play count +++");
		}
		
		
		
	}

	/// <summary>
	/// Puts the level code into the share title and passes the link, name, description and picture
	/// to the native share popup.
	/// </summary>
	public static 	void shareMyLevelCode (string levelcodee)
	{
		
		Dictionary<string, object> postFeedParams = new Dictionary<string, object> {
			{ "link", "http://games-share.example/apps/moregames/share.php?game_id=com.example.stuntman3d" },
			{ "name", "My Level code: " + levelcodee },
			{ "picture", "http://games-share.example/apps/moregames/images/2697stuntman3d.jpg" },
			{ "caption", "Stunt Man 3D -New Bike Racing Game" },
			{ "description", "Can you Play my created level in stuntman 3D -New Bike Racing Game" }
		};
		gameConfigs.mee.ShareNativePopup ((string)postFeedParams ["link"], (string)postFeedParams ["name"], (string)postFeedParams ["description"], (string)postFeedParams ["picture"]);
	}
	
	/// <summary>
	/// Any difference from the server's number, higher or lower, slides the update popup onto the
	/// screen and clears Premenu.runWithOutStop; forerrorpop's close button reverses both.
	/// </summary>
	IEnumerator getCurrentVerion(){

		WWW www = new WWW (versioncheckurl);
		Debug.Log ("kemo getting versionr" );
		yield return www;
		
		if (www.error == null && int.Parse(mycurrentVerion)!=int.Parse(www.text))
		{
			print("kemo got current version="+www.text+"!=="+"??"+" myveriosn="+mycurrentVerion);
			Premenu.runWithOutStop=false;
			iTween.MoveTo(UpdatePopup.gameObject, iTween.Hash("y", 0.62, "time", 0.5f, "delay",0, "easetype", "easeInExpo"));
			iTween.MoveTo(updateBtn.gameObject, iTween.Hash("y", 0.66, "time", 0.5f, "delay",0, "easetype", "easeInExpo"));
			iTween.MoveTo(CloseBtn.gameObject, iTween.Hash("y", 0.8, "time", 0.5f, "delay",0, "easetype", "easeInExpo"));
		} 
	}

}
