/*
 * Keeps the instance that woke last in a static field, so other scripts can play clips chosen by
 * index on two sources, or stop the background music or the bike sound.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public AudioSource bgMusic;
	public AudioSource source1;
	public AudioSource source3;
	public AudioSource bikeSound;
	public AudioClip[] source1Clips;
	public AudioClip[] source3Clips;

	void Awake ()
	{
		obj = this;
	}

	public void StopBgM ()
	{
		bgMusic.Stop ();
	}

	/// <summary>
	/// clipNo must index source1Clips, or the array access throws before anything plays.
	/// </summary>
	public void PlaySource1Clip (int clipNo, float volume)
	{
		source1.clip = source1Clips [clipNo];
		source1.volume = volume;
		source1.Play ();
	}

	// The text names the character's voice; a level end plays its clip only.
	public void PlaySource3Clip (int clipNo, int voiceNo, string text)
	{
		source3.clip = source3Clips [clipNo];
		source3.Play ();
	}

	public void stopBikeSound ()
	{
		bikeSound.Stop ();
	}
}
