using UnityEngine;

public class DailyChallengeTimer : MonoBehaviour
{
	// Whether today's daily challenge can be played.
	public static bool DailyChallangeActive = false;
}
