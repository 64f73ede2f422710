/*
 * Popup that shows a published level's code and passes the shown text on to be shared.
 */
using UnityEngine;
using UnityEngine.UI;

public class publishPop_BM : MonoBehaviour
{
	public Text codeText;

	public void Open ()
	{
		gameObject.SetActive (true);
	}

	public void ShowPublishedCode (string code)
	{
		codeText.text = code;
	}

	public void ShareCode ()
	{
		LevelParser.shareMyLevelCode (codeText.text);
	}
}
