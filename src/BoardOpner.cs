using UnityEngine;

public class BoardOpner : MonoBehaviour
{
    public GameObject[] BoardWindow;
    float _delay = 1f;

    // Use this for initialization
    void Start()
    {
        // After a one-second delay, slides the first panel 0.6 units right and the second 0.6
        // units left, each over one second.
        iTween.MoveTo(BoardWindow[0].gameObject, iTween.Hash("x", BoardWindow[0].transform.position.x + .6f, "time", 1, "delay", _delay));
        iTween.MoveTo(BoardWindow[1].gameObject, iTween.Hash("x", BoardWindow[1].transform.position.x + -.6f, "time", 1, "delay", _delay));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
