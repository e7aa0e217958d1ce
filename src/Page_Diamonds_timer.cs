/*
 * Counts down the diamond reward cooldown and keeps it at no more than 21600 seconds, whether it
 * is reset or extended.
 */
using UnityEngine;

public class Page_Diamonds_timer : CutDown
{
    public void AddCD(float _times)
    {
        if (curSecond < 0)
        {
            curSecond = 0;
        }
        curSecond += _times;
        // For example, 21000 remaining plus 1200 is capped at 21600; the countdown restarts only
        // if it had stopped.
        curSecond = Mathf.Min(21600, curSecond);
        if (isStop)
        {
            StartCutDown(curSecond);
        }
    }
    public void ResetCD(float _times)
    {
        curSecond = Mathf.Min(21600, _times);
        StartCutDown(curSecond);
    }

    public float downCd
    {
        get
        {
            return curSecond;
        }
    }
}
