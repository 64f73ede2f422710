/*
 * Runs the saved-levels screen: enabling it animates three object groups in, Back returns to the
 * user-levels screen, and OpenCreateNewPop swaps this screen for the new-level popup, making sure
 * a "WebView" object exists while the Onceshow tutorial flag is still "false" or unset.
 */
using UnityEngine;

public class CreatedLevels_BM : MonoBehaviour
{
    public UserLevels_BM userLevelsScript;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;

    public GameObject cretePop2;
    float val = 1000;
    void OnEnable()
    {
        foreach (var _game in objectsType1)
        {
            iTween.Stop(_game);
            iTween.MoveFrom(_game, iTween.Hash("y", _game.transform.position.y + val, "time", 1f, "delay", (0f)));
        }
        float _delayCounter = 0.3f;
        foreach (var _game in objectsType2)
        {
            iTween.Stop(_game);
            iTween.ScaleFrom(_game, iTween.Hash("Scale", Vector3.zero, "time", 0.5f, "delay", _delayCounter));
            _delayCounter += 0.2f;
        }
        foreach (var _game in objectsType3)
        {
            iTween.Stop(_game);
            iTween.FadeFrom(_game, iTween.Hash("a", 0, "time", 1f));
        }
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
        userLevelsScript.Open();
    }

    public void OpenCreateNewPop()
    {
        Close();
        cretePop2.SetActive(true);

		if (PlayerPrefs.GetString ("Onceshow", "false") == "false")
		{

			createTutVideo ();
		}


    }

	public void createTutVideo()
	{
		GameObject webView = GameObject.Find("WebView");
		
		if(webView == null)
		{
			// Created only when none is found by name, so repeated calls leave a single WebView
			// object.
			webView = new GameObject("WebView");			
		}
	}

	public static void showWeb()
	{
		// Stops the background music; CreateNewLevel_BM.Gototut calls it when the tutorial is
		// chosen.
		SoundManager.obj.StopBgM ();
	}

	public static void destroyWeb()
	{

	}

}
