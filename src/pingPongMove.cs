using UnityEngine;

public class pingPongMove : MonoBehaviour
{
	// Whether a bike that touches this object rides along with it.
	public bool MakeParent = false;
}
