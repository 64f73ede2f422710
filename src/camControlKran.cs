using UnityEngine;
public class camControlKran : MonoBehaviour
{
    private Vector3 dragOrigin;
    public float dragSpeed = 2;
    private GUILayer gl;
    private Touch touch;
    public static bool canMoveCam;
    private bool cantMove;
    // Use this for initialization
    void Start()
    {

        // Caches the GUILayer from the main camera, so a camera tagged MainCamera must exist when
        // Start runs.
        gl = Camera.main.GetComponent<GUILayer>();

    }

    // Update is called once per frame
    void Update()
    {

    }
}
