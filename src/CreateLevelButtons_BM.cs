using UnityEngine;
using UnityEngine.UI;

public class CreateLevelButtons_BM : MonoBehaviour
{
    public SliderControllerNew sliderScriptRef;
    public GameObject tile;
    public Sprite[] _sprits;
    // The strip's tiles, level 1 first; isLock 1 marks a level above the world's progress.
    public LevelSObject[] lvlButtons;
    float currentLevelDistance;
    public static int totalLevelsInGame = 15;
    public static int totalLevelsInGameW1 = 15;
    public static int totalLevelsInGameW2 = 15;

    public float spaceBetween = 5;

    // Use this for initialization
    void Start()
    {

        CreateTiles(totalLevelsInGameW1);
        // Leftmost slider limit. With the defaults it is (15 - 1) * -5 = -70, which lines up the
        // last tile.
        sliderScriptRef.maxLeft = Mathf.Round((totalLevelsInGameW1 - 1) * (spaceBetween * -1));
    }

    void OnEnable()
    {
        // Reopening the strip for another world locks its tiles anew.
        if (lvlButtons != null)
        {
            LockTiles();
        }
    }

    void LockTiles()
    {
        int unlocked = PlayerPrefs.GetInt(StoreManager.LevelsData[SelectWorld_BM.selectedWorld - 1]);
        for (int i = 0; i < lvlButtons.Length; i++)
        {
            lvlButtons[i].isLock = i < unlocked ? 0 : 1;
        }
    }

    void CreateTiles(int total)
    {
        lvlButtons = new LevelSObject[total];
        lvlButtons[0] = tile.GetComponent<LevelSObject>();
        // Makes total - 1 tiles labelled 2 to total, each spaceBetween further right. For example,
        // 15 levels at 5 apart give offsets +5 to +70.
        for (int iter = 1; iter < total; iter++)
        {
            GameObject _tiles = GameObject.Instantiate(tile);
            _tiles.transform.SetParent(this.transform);
            Vector3 _pos = _tiles.transform.position;
            _pos.x += iter * spaceBetween;

            _tiles.transform.localPosition = _pos;
            _tiles.GetComponent<LevelSObject>().lvlNumber.text = string.Empty + (iter + 1);
            lvlButtons[iter] = _tiles.GetComponent<LevelSObject>();
        }
        LockTiles();
        sliderScriptRef.isReady = true;

        // Scrolls the selected level under the marker, where tile 1 starts. For example, level 3
        // gives x = -10.
        currentLevelDistance = -spaceBetween * (LevelSelection_BikeMaster.SelectedLevel - 1);
        Vector3 _new = sliderScriptRef.Slider.transform.position;
        _new.x = currentLevelDistance;
        sliderScriptRef.Slider.transform.position = _new;
    }






}
