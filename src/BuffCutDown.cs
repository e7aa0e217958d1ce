/*
 * A countdown for one buff type whose remaining seconds can be extended or replaced, capped at
 * BuffManager.MaxCD.
 */
using UnityEngine;


public class BuffCutDown : CutDownBar
{
    public BuffManager.BuffType buffType;

    public void AddCD(float _times)
    {
        // A negative leftover counts as zero, so added time is not reduced by an overshoot: -2
        // plus 10 gives 10, not 8.
        if (curSecond < 0)
        {
            curSecond = 0;
        }
        curSecond += _times;
        curSecond = Mathf.Min(SingerObject<BuffManager>.inst.MaxCD, curSecond);
        if (isStop)
        {
            StartCutDown(curSecond, false);
        }
    }

    public void ResetCD(float _times)
    {
        curSecond = _times;
        curSecond = Mathf.Min(SingerObject<BuffManager>.inst.MaxCD, curSecond);
        StartCutDown(curSecond, false);
    }

    public float downCd
    {
        get { return curSecond; }
    }
}
