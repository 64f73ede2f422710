using UnityEngine;

public class SelectMultiPlayerWorld : MonoBehaviour
{
	// Entry fee of a paid match from world 3 on, so world 3 reads PayToPlay[0].
	public static int[] PayToPlay = new int[] { 100, 250, 500 };
}
