/*
 * Loads scenes: a collider entering the trigger of the object named helmet opens BikeTestingScene,
 * and clicking the object named resetbtn reloads the current scene; MoveForword only logs.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    public void MoveForword()
    {
        Debug.Log("on button Press...");
    }
    void OnTriggerEnter(Collider col)
    {
        if (gameObject.name == "helmet")
        {
            Application.LoadLevel("BikeTestingScene");

        }
    }

    void OnMouseDown()
    {
        if (gameObject.name == "resetbtn")
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
