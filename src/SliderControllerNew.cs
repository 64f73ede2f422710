using UnityEngine;

public class SliderControllerNew : MonoBehaviour
{
	// The object that scrolls the level strip, and how far left it may go.
	public GameObject Slider;
	public float maxLeft;
	public bool isReady = false;
}
