/*
 * Holds the attack speed for the current bmt and pushes each speed change to every registered
 * Spine animation as its timeScale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class AtkSpeedManager : SingerObject<AtkSpeedManager>
{
    private int curBmt = -1;
    public Func<int, float> GetBaseAtkSpeed;

    public float curSpeed;
    public float baseSpeed;
    public List<SkeletonAnimation> animations = new List<SkeletonAnimation>();

    public void Init(int bmt)
    {
        // Calling Init again with the same bmt keeps the current speeds. A new bmt resets curSpeed
        // to the base speed, which is 1 when GetBaseAtkSpeed is unset.
        if (bmt == curBmt)
        {
            return;
        }

        curBmt = bmt;
        baseSpeed = 1f;

        if (GetBaseAtkSpeed != null)
        {
            baseSpeed = GetBaseAtkSpeed(bmt);
        }

        curSpeed = baseSpeed;
    }

    public void OnBaseAtkSpeedChange()
    {
        // Updates only baseSpeed; curSpeed and the animations keep their values.
        if (GetBaseAtkSpeed != null)
        {
            baseSpeed = GetBaseAtkSpeed(curBmt);
        }
    }

    public void OnAtkSpeedChange(float speed)
    {
        // Equal speeds are skipped. AddAnimation does not apply curSpeed, so a newly added
        // animation keeps its own timeScale until the next change here.
        if (curSpeed == speed)
        {
            return;
        }

        curSpeed = speed;
        animations.ListDoSomething((ani, ind) =>
        {
            ani.timeScale = speed;
        });
    }

    public void AddAnimation(SkeletonAnimation ani)
    {
        if (ani == null)
        {
            return;
        }

        if (!animations.Contains(ani))
        {
            animations.Add(ani);
        }
    }

    public void RemoveAnimation(SkeletonAnimation ani)
    {
        if (ani == null)
        {
            return;
        }

        if (animations.Contains(ani))
        {
            animations.Remove(ani);
        }
    }
}
