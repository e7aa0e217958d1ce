using System;
using UnityEngine;

/// <summary>
/// A countdown: StartCutDown(seconds, loop) sets curSecond, which Update lowers by Time.deltaTime;
/// at 0 OnTimeEnd runs. A looping countdown (the default) starts again from its seconds before
/// OnTimeEnd runs, so a handler may stop or restart it; a single one stops (isStop) first. It does
/// not run while isStop, nor while game is set and not Gaming.
/// </summary>
public class CutDown : MonoBehaviour
{
    public Action<CutDown> OnTimeEnd;
    public float curSecond;
    public bool isStop = true;
    /// <summary>
    /// A property, not a field, so a placeholder does not fill it with a blank game.
    /// </summary>
    public CKGame game { get; set; }

    protected float totalSecond;
    protected bool isLoop;

    public void StartCutDown(float seconds, bool loop = true)
    {
        totalSecond = seconds;
        curSecond = seconds;
        isLoop = loop;
        isStop = false;
    }

    protected void Update()
    {
        if (isStop || (game != null && !game.isGaming))
        {
            return;
        }
        curSecond -= Time.deltaTime;
        if (curSecond <= 0)
        {
            if (isLoop)
            {
                curSecond = totalSecond;
            }
            else
            {
                curSecond = 0;
                isStop = true;
            }
            UtilsEvent.Excute(OnTimeEnd, this);
        }
    }
}
