/*
 * Loads a scene by name through Unity's scene loader.
 */
using UnityEngine;

public class loading : MonoBehaviour
{
	public static void LoadTheLevel (string levelName)
	{
		Application.LoadLevel (levelName);
	}
}
