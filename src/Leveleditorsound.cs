/*
 * Plays clips from Sounds by index on the object's AudioSource. Checksound plays a clip once and
 * stops the source after 0.5 s; Checksoundloop loops a clip.
 */
using UnityEngine;
public class Leveleditorsound : MonoBehaviour {

	public AudioClip[] Sounds;
	void Start () {
	
	}
	void Checksound(int Number)
	{
		// The index must be within Sounds, or the array access throws.
		GetComponent<AudioSource>().clip = Sounds[Number];
		if(!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().PlayOneShot(Sounds[Number]);
		}
		GetComponent<AudioSource>().loop = false;
		// Stop halts the whole source, so a looping clip started in the meantime is cut off as
		// well.
		Invoke("Stopsound",0.5f);
	}
	void Checksoundloop(int Number)
	{
		GetComponent<AudioSource>().clip = Sounds[Number];
		if(!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
		GetComponent<AudioSource>().loop = true;
	}
	void Stopsound()
	{
		GetComponent<AudioSource>().Stop();
	}

}
