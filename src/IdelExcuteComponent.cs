/*
 * An idle timer. It adds frame time while its optional condition holds, and once the total reaches
 * idleTime it fires ExcuteEvent and stops itself. Reset clears the total and starts counting
 * again.
 */
using System;
using UnityEngine;

public class IdelExcuteComponent : MonoBehaviour
{
    /// <summary>
    /// 待机执行的事件
    /// </summary>
    public Action ExcuteEvent;

    /// <summary>
    /// 在可以更新的条件下才能更新该待机
    /// </summary>
    public Func<bool> CanUpdate;

    /// <summary>
    /// 待机秒数
    /// </summary>
    [Header("待机秒数")]
    public float idleTime = 10;

    /// <summary>
    /// 是否停止记录时间了
    /// </summary>
    public bool IsStop;

    private float curTime;

    /// <summary>
    /// 满足更新条件，更新
    /// </summary>
    private void Update()
    {
        if (IsStop)
        {
            return;
        }
        // A null CanUpdate counts as true, so time adds up every frame. When the condition is
        // false, time pauses but is kept.
        if(CanUpdate==null||CanUpdate())
        {
            curTime += Time.deltaTime;
            if(curTime>=idleTime)
            {
                // The timer stops before the event fires, so the event runs once per Reset.
                IsStop = true;
                UtilsEvent.Excute(ExcuteEvent);
            }
        }
    }


    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        curTime = 0;
        IsStop = false;
    }
}
