using UnityEngine;
using System.Collections.Generic;

public class RTController : MonoBehaviour
{
	// The objects of the level being edited.
	public static List<GameObject> InventortList = new List<GameObject> ();
}
