using UnityEngine;

public class capture : MonoBehaviour
{
	public static capture Mee;
	// The screenshots taken for sharing.
	public Texture2D[] tex;

	void Awake ()
	{
		Mee = this;
	}
}
