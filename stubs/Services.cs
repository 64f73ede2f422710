// Stand-ins for the ad, analytics, store and share services that the scripts reach. They only log
// what they are asked; the store answers unpaid, so nothing is bought or unlocked.
using UnityEngine;

public class AdMobManager
{
	public static AdMobManager _AdMobInstance = new AdMobManager();
	public void showInterstitial() { Debug.Log("Ads stand-in: interstitial asked for"); }
}

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs();
	public const int INGAME_page = 1, LEVELFAIL_page = 2, LEVELCOMPLETE_page = 3;
	public static float LfAdDelay = 1, LfAdDelayActive = 1.5f, LcAdDelay = 1;
	public static bool ismoreGamesShowing;
	public static string shareDynamicLink = "https://share.example/level";

	public void runActions(int page, int level, int world) { Debug.Log("Ads stand-in: actions of page " + page + " at level " + level + " of world " + world); }
	public void jarToast(string text) { Debug.Log("Toast: " + text); }
	public void ShareNativePopup(string link, string title, string message, string data) { Debug.Log("Share stand-in: " + title + message + " " + link); }
	public void PostScreenshotAlreadyImg(Texture2D image) { Debug.Log("Share stand-in: image " + image); }
	public static void moreGames() { Debug.Log("Ads stand-in: more games"); }
}

public static class GameConfigs2015
{
	/// <summary>Analytics of a click; "BUYSTORE" asks the store, which answers unpaid.</summary>
	public static void myClicksfun(string click)
	{
		Debug.Log("Analytics stand-in: " + click);
		if (click == "BUYSTORE") Debug.Log("Store stand-in: not paid, nothing unlocked");
	}
}
