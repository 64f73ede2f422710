using UnityEngine;

public class CubeTween : MonoBehaviour {
    public GameObject CubeTwen;
    public static CubeTween Instance;
	// Use this for initialization
	void Start () {
        Instance = this;
        Tweeningcube();
	}
	
	// Update is called once per frame
	void Update () {


	}

    public void Tweeningcube()
    {
        // Moves once to y 0.2 over 3 seconds, started from Start.
        iTween.MoveTo(this.gameObject, iTween.Hash("y",0.2f,"time",3f));
    }
}
