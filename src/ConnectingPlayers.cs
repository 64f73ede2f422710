/*
 * Drives the matchmaking screen: Open shows the entry fee and activates it, enabling picks and
 * stores random player and opponent picture indexes, animates three object groups in and, a second
 * later, cycles a "SEARCHING" label. CollectCoins then counts the fee down to zero over three
 * seconds while showing the doubled pot, marks the match connected and starts the level a second
 * later. Instance points at the last object to wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConnectingPlayers : MonoBehaviour {
    public SelectMultiPlayerWorld selectMultiplayerWorldRef;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;
    public static ConnectingPlayers Instance;
    public Text ConnectText;
    public Text[] CoinTexts;
    public Image PlayerImage,OpponentImage;
    public Text YourName,OpponentName;
    int count = 0;
    float val = 1000;
    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {


        int _totalImages = 30;

        int _index = Random.Range(0, _totalImages);

        // Redrawn until it differs from the player's index; the player draws from 0 to 29, the
        // opponent from 0 to 99.
        int _opponentIndex = 000;
        do
        {
            _opponentIndex = Random.Range(0, 100);

        } while (_index == _opponentIndex);

        PlayerPrefs.SetInt("PlayerIndex", _index);


        PlayerPrefs.SetInt("OpponentIndex", _opponentIndex);
        OpponentImage.gameObject.SetActive(false);

        foreach (var _game in objectsType1)
        {
            iTween.Stop(_game);
            iTween.MoveFrom(_game, iTween.Hash("y", _game.transform.position.y + val, "time", 0.5f, "delay", (0.5f)));
        }
        float _delayCounter = 0.2f;
        foreach (var _game in objectsType2)
        {
            iTween.Stop(_game);
            iTween.ScaleFrom(_game, iTween.Hash("Scale", Vector3.zero, "time", 0.4f, "delay", _delayCounter));
            _delayCounter += 0.1f;
        }
        foreach (var _game in objectsType3)
        {
            iTween.Stop(_game);
            iTween.FadeFrom(_game, iTween.Hash("a", 0, "time", 1f));
        }
        Invoke("ShowConnect",1);
    }
    void OnDisable()
    {
        // Stops both timers so reopening starts one fresh dot cycle instead of stacking another.
        CancelInvoke("ShowConnect");
        CancelInvoke("connectAnim");
        
    }

    public void Open()
    {
        gameObject.SetActive(true);
        // PayToPlay starts at world 3, so world 3 reads entry 0.
        CoinTexts[0].text = SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3].ToString();
        CoinTexts[1].text = SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3].ToString();

     
    }

    public void DisconnectAndClose()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void ShowConnect()
    {
        InvokeRepeating("connectAnim", 0, 0.2f);

    }

    void connectAnim()
    {
        switch (count)
        {
            case 0: ConnectText.text = "SEARCHING."; break;
            case 1: ConnectText.text = "SEARCHING.."; break;
            case 2: ConnectText.text = "SEARCHING..."; break;
        }
        count++;
        // Keeps count in 0 to 2; it is not reset on enable, so the dots resume where they stopped.
        count %= 3;
    }

    public void CollectCoins()
    {
        CancelInvoke("connectAnim");
        ConnectText.alignment = TextAnchor.MiddleCenter;
        iTween.ValueTo(gameObject, iTween.Hash("from", SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3], "to", 0, "easetype", iTween.EaseType.linear, "time", 3f, "onupdate", "UpdateText","oncomplete","LoadLevel"));
    }

    void LoadLevel()
    {
        ConnectText.text = "Connected";
        Invoke("LoadLevelWithDelay", 1.0f);
    }

    void LoadLevelWithDelay()
    {
        UpgradePage_BikeMaster.instance.GotoLevel(null);
    }

    void UpdateText(int val)
    {
        CoinTexts[0].text = val.ToString();
        CoinTexts[1].text = val.ToString();
        // Shows what has been paid so far, doubled: a fee of 100 at a tweened value of 40 gives 40
        // in both coin texts and 120 here, ending at 200.
        ConnectText.text = ((SelectMultiPlayerWorld.PayToPlay[SelectWorld_BM.selectedWorld - 3] - val) * 2).ToString();

    }



}
