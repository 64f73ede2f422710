using UnityEngine;

public class SliderControllerNew : MonoBehaviour
{
	// The object that scrolls the level strip, and how far left it may go.
	public GameObject Slider;
	public float maxLeft;
	public bool isReady = false;
	Vector3 lastPoint;

	/// <summary>
	/// Once the tiles are made, a drag moves the strip left and right with the pointer, between
	/// maxLeft and 0.
	/// </summary>
	void Update ()
	{
		if (!isReady || !Input.GetMouseButton (0))
			return;
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		if (!Input.GetMouseButtonDown (0)) {
			Vector3 pos = Slider.transform.position;
			pos.x = Mathf.Clamp (pos.x + point.x - lastPoint.x, maxLeft, 0);
			Slider.transform.position = pos;
		}
		lastPoint = point;
	}
}
