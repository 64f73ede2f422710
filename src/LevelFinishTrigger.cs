/*
 * Acts as a finish-line trigger. When the collider named "BikeCollisionBody" enters, it reports
 * completion with the trigger's position, to LevelEditorController when isEditor is set and to
 * GameController otherwise. It does nothing if that controller already flags the level as
 * complete.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour {
	public bool isEditor = false ;

	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D colInfo)
	{
		if (isEditor)
		{
			if (colInfo.name == "BikeCollisionBody" && !LevelEditorController.isLevelCompleted)
			{
				// In tutorial help mode, reaching the finish advances the tutorial instead of
				// completing the level.
				if(Tutorialhelp.Obj != null && Tutorialhelp.HelpMode)
				{
					Tutorialhelp.Helpcount++;
					Tutorialhelp.Obj.Nexthelp();
				}
				else
				{
					LevelEditorController.NotifyLevelComplete(transform.position);
				}
			}
		}
		else
		{
			if (colInfo.name == "BikeCollisionBody" && !GameController.isLevelCompleted)
			{
				GameController.NotifyLevelComplete(transform.position);
			}
		
		}
	}
}
