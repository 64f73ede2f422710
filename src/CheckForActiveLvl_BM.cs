/*
 * Every half second, from one second after enable until disable, makes btn clickable only while
 * the selected level's tile is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckForActiveLvl_BM : MonoBehaviour
{
    public CreateLevelButtons_BM lvlBtnCreatorRef;
    public Button btn;

    void OnEnable()
    {
        InvokeRepeating("chkForActLvls", 1, 0.5f);
    }
    void chkForActLvls()
    {
        {
		// SelectedLevel is 1-based, so level 1 reads tile 0.
		if (lvlBtnCreatorRef.lvlButtons[LevelSelection_BikeMaster.SelectedLevel-1].isLock == 0) 
			{
				btn.interactable = true;
			}
			else
			{
				btn.interactable = false;
			}
            
        }
    }

    void OnDisable()
    {
        CancelInvoke("chkForActLvls");
    }
}
