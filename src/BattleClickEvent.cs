/*
 * Links taps from MouseDragManager to click attacks and click speed buffs, and maps buff start and
 * end events onto the attack speed multiplier held by AtkSpeedManager. init must run before
 * ResetBigMap, which uses the manager init stores.
 */
using UnityEngine;

public class BattleClickEvent
{
    public float atkAddSpeedTime;
    public float atkSpeedRate;
    public float atkSpeedSlideRate;
    public System.Func<bool> CanTrigger;
    AtkSpeedManager asm;
    MouseDragManager mdm;

    public void init(MouseDragManager _mdm, int bmt = 0)
    {
        atkAddSpeedTime = 0.5f;
        atkSpeedRate = 2;
        // slideIncSpeed is a percentage bonus: 50 gives a multiplier of 1.5.
        atkSpeedSlideRate = (CTProjectEntry.gameSetting.slideIncSpeed) / 100.0f + 1;
        mdm = _mdm;
        asm = SingerObject<AtkSpeedManager>.inst;
        ResetBigMap(bmt);
        mdm.OnTriggerEvent = () =>
        {
            if (CanTrigger != null && !CanTrigger())
            {
                return;
            }
            BattleManager.inst.ClickAttack();
            {
                // The first tap starts AtkSpeedEnterClick. Later taps while either click buff is
                // active renew AtkSpeedClick, so each tap extends the click boost by
                // atkAddSpeedTime.
                if (BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeedClick) ||
                    BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeedEnterClick))
                {
                    BuffManager.inst.ResetBuff(BuffManager.BuffType.AtkSpeedClick, atkAddSpeedTime);
                }
                else
                {
                    BuffManager.inst.ResetBuff(BuffManager.BuffType.AtkSpeedEnterClick, atkAddSpeedTime);
                }
            }
        };
    }

    public void ResetBigMap(int bmt)
    {
        asm.Init(bmt);

    }

    /// <summary>
    /// The AtkSpeed buff's rate of 2 takes priority, so a starting click buff leaves the speed
    /// alone while AtkSpeed is active.
    /// </summary>
    public void OnStartBuff(BuffManager.BuffType buffType)
    {
        switch (buffType)
        {
            case BuffManager.BuffType.AtkSpeedClick:
                if (!BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeed))
                    asm.OnAtkSpeedChange(atkSpeedSlideRate);
                break;
            case BuffManager.BuffType.AtkSpeed:
                asm.OnAtkSpeedChange(atkSpeedRate);
                break;
        }
    }

    /// <summary>
    /// When one speed buff ends, the speed falls back to the other's rate if that buff is still
    /// active, otherwise to 1. AtkSpeedEnterClick has no case in either method.
    /// </summary>
    public void OnEndBuff(BuffManager.BuffType buffType)
    {
        switch (buffType)
        {
            case BuffManager.BuffType.AtkSpeedClick:
                if (BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeed))
                {
                    asm.OnAtkSpeedChange(atkSpeedRate);
                }
                else
                {
                    asm.OnAtkSpeedChange(1f);
                }
                break;
            case BuffManager.BuffType.AtkSpeed:
                if (BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeedClick))
                {
                    asm.OnAtkSpeedChange(atkSpeedSlideRate);
                }
                else
                {
                    asm.OnAtkSpeedChange(1f);
                }
                break;
        }
    }
}
