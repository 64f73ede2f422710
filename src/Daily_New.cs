/*
 * Decides whether the daily challenge is open: with no saved time it is open, otherwise the saved
 * time is parsed as a deadline; once it has passed the challenge opens and a new deadline one day
 * ahead is saved, and until then timeTxt shows the time left.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Daily_New : MonoBehaviour {
    public Text timeTxt;

    private TimeSpan remainingTime;
    void OnEnable()
    {
        CheckAvailability();
    }

    void CheckAvailability()
    {
        Debug.Log("---  " + PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime, string.Empty));
        if (PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime, string.Empty) == string.Empty)
        {
            LevelParser.dialychallenge = true;
        }
        else
        {
           
            DateTime parsedTime  = DateTime.Parse(PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime, string.Empty));
            ValidateDailyTime();
        }
    }

    public void ValidateDailyTime()
    {
        string _cacheTime = string.Empty;
        if(!PlayerPrefManager.hasKey(PlayerPrefManager.dailyCTime))
        {
            // With no deadline saved yet, the first check starts the one-day wait.
            PlayerPrefManager.setStrVal(PlayerPrefManager.dailyCTime, DateTime.Now.AddDays(1).ToString());
            _cacheTime = PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime, string.Empty);
        }
        else
        {
            _cacheTime = PlayerPrefManager.getStrVal(PlayerPrefManager.dailyCTime, string.Empty);
        }


        DateTime parsedTime = DateTime.Parse(_cacheTime);
        remainingTime = parsedTime - DateTime.Now;
        Debug.Log(" remainig time span " + remainingTime + " Days" + remainingTime.Days + " hrs " + remainingTime.TotalHours);
        if (remainingTime.TotalHours <= 0)
        {
            LevelParser.dialychallenge = true;
            PlayerPrefManager.setStrVal(PlayerPrefManager.dailyCTime, DateTime.Now.AddDays(1).ToString());
        }
        else
        {
            LevelParser.dialychallenge = false;
            // Fields are not zero-padded, so 3 hours 5 minutes 9 seconds shows as 3:5:9.
            timeTxt.text = remainingTime.Hours + ":" + remainingTime.Minutes + ":" + remainingTime.Seconds;
        }
    }
}
