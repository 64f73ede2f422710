/*
 * Publishes the last awakened instance, holding two arrays of effect objects.
 */
using UnityEngine;

public class GameEffectsControler : MonoBehaviour
{
	public static GameEffectsControler instance;
	public GameObject[] particleSystems;
	public GameObject[] EndParticleEffects;

	void Awake ()
	{
		instance = this;
	}
}
