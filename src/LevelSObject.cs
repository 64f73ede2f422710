/*
 * A level button on a sliding picker. It grows and becomes the selected level when it comes within
 * 4 units of a focus point, and it tints itself by its lock state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSObject : MonoBehaviour
{
	public Transform objToCheck;
	public Transform selected;
	public TextMesh lvlNumber;
	public SpriteRenderer skin;
	public SliderControllerNew sliderControlerRef;
	public CreateLevelButtons_BM levelsBtnCreatorRef;
	public int isLock;
	
	Vector3 orgPos;
	bool canCheck;

	Color unlockedColor;
	Color lockedColor;

	void Start ()
	{
		orgPos = transform.localPosition;
		// Focus checking starts half a second after Start.
		Invoke ("ActiveChecking", 0.5f);
	}
	public void UpdateSprite()
	{
		// The label's number is 1-based, so label '1' uses _sprits[0].
		skin.sprite = levelsBtnCreatorRef._sprits[int.Parse(lvlNumber.text)-1];
	}
	void ActiveChecking ()
	{
		canCheck = true;
	}
	
	void LateUpdate ()
	{
		if(!canCheck)
			return;

		if (checkFocusedBtn () < 4) {
			iTween.ScaleTo (gameObject, iTween.Hash ("Scale", Vector3.one * 9f, "time", 0.5));
			LevelSelection_BikeMaster.SelectedLevel= int.Parse (lvlNumber.text);
		} else {
			iTween.ScaleTo (gameObject, iTween.Hash ("Scale", Vector3.one * 8.1f, "time", 0.5));			
		}

		if (isLock == 1) {
			skin.color = lockedColor;
		} else {
			skin.color = unlockedColor;
		}
	}
	
	int checkFocusedBtn ()
	{
		// The distance is rounded, so 3.4 becomes 3 and counts as focused, while 4.4 becomes 4 and
		// does not.
		int distance=Mathf.RoundToInt (Vector3.Distance (transform.position, objToCheck.position));
		Debug.Log (name+" : " +distance);
		return	distance;
	}

}
