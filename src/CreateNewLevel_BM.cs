/*
 * Runs the new-level popup: enabling it animates three object groups in and marks the 250 distance
 * as chosen, the typed name enables the create button, and OpenEditor saves that name and opens
 * the level editor. The first time, OpenEditor shows the tutorial prompt instead; closing that
 * prompt calls OpenEditor again, which then loads the editor, while Gototut only stops the music
 * and hides the prompt.
 */
using UnityEngine;
using UnityEngine.UI;
public class CreateNewLevel_BM : MonoBehaviour
{
    public UserLevels_BM userLvlsScriptRef;
    public CreatedLevels_BM createdLvlsScripRef;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;

    public GameObject Seethetutobj;

    public Button[] distanceBtns;
    Button btn;

    float val = 1000;

    public InputField inputVal;
    public Button createLvlBtn;
    public string playerNametext = string.Empty;
    void OnEnable()
    {
        foreach (var _game in objectsType1)
        {
            iTween.Stop(_game);
            iTween.MoveFrom(_game, iTween.Hash("y", _game.transform.position.y + val, "time", 1.5f, "delay", (0f)));
        }
        float _delayCounter = 0.3f;
        foreach (var _game in objectsType2)
        {
            iTween.Stop(_game);
            iTween.ScaleFrom(_game, iTween.Hash("Scale", Vector3.zero, "time", 0.5f, "delay", _delayCounter));
            _delayCounter += 0.2f;
        }

        _delayCounter = 0f;
        foreach (var _game in objectsType3)
        {
            iTween.Stop(_game);
            iTween.MoveFrom(_game, iTween.Hash("y", _game.transform.position.y - val, "time", 0.5f, "delay", (_delayCounter)));
            _delayCounter += 0.3f;
        }
        // A non-interactable distance button marks the chosen one; this resets the buttons but
        // leaves Menu.lvldistance as it was.
        distanceBtns[0].interactable = false;
        distanceBtns[1].interactable = true;
        distanceBtns[2].interactable = true;
    }
   
    public void Closeseethetut()
    {
		Seethetutobj.SetActive (false);
		OpenEditor ();
    }

	public void Gototut()
	{
		CreatedLevels_BM.showWeb ();
		Seethetutobj.SetActive (false);
	}

   

    void Start()
    {
        playerNametext=string.Empty;
        if(Seethetutobj)
            Seethetutobj.SetActive(false);
    }
    public void Close()
    {
        gameObject.SetActive(false);

    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Back()
    {
        Close();
        createdLvlsScripRef.Open();
    }

   public void OpenEditor()
    {
	
        Debug.Log(" inputVal" + inputVal.text);
        playerNametext = inputVal.text;


        PlayerPrefs.SetString(PlayerPrefManager.Last_UserName, playerNametext);
        // A new level is no edit of a saved one, so its first save draws a code of its own.
        prevCreated.lvledit = false;
        // Nor does it start with the objects of the level opened last.
        LevelParser.allnodes = new System.Xml.XmlDocument ().ChildNodes;

		//Alert if it is the first time//
		if (PlayerPrefs.GetString ("Onceshow", "false") == "false") {
			// Shares the Onceshow key with CreatedLevels_BM, which checks it to set up the
			// tutorial view; it is set before the prompt opens, so the second OpenEditor call
			// skips the prompt.
			PlayerPrefs.SetString ("Onceshow", "true");
			Seethetutobj.SetActive (true);
		} 

		else 
		{
			Seethetutobj.SetActive (false);
			loading.LoadTheLevel ("LevelEditor");
		}
    }

    public void checkToactivateCreateBtn()
    {
        // Only an empty name disables the button; a name of spaces counts as entered.
        if (inputVal.text != string.Empty)
        {
            createLvlBtn.interactable = true;



        }
        else
        {
            createLvlBtn.interactable = false;
        }
    }

    public void SelectedDistance(int val)
    {
        Debug.Log("selected distance" + val);
        foreach (var item in distanceBtns)
        {
            item.interactable = true;
        }
        // Only 250, 500 and 1000 map to Menu.lvldistance 1, 2 and 3; any other value leaves every
        // button clickable and the distance unchanged.
        if (val == 250)
        {
            distanceBtns[0].interactable = false;
            Menu.lvldistance = 1;
        }
        if (val == 500)
        {
            distanceBtns[1].interactable = false;
            Menu.lvldistance = 2;
        }
        if (val == 1000)
        {
            distanceBtns[2].interactable = false;
            Menu.lvldistance = 3;
        }
    }
}
