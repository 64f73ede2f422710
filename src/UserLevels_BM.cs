using UnityEngine;

public class UserLevels_BM : MonoBehaviour
{
	public void Open ()
	{
		gameObject.SetActive (true);
	}
}
