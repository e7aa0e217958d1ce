/*
 * Turns reward grants into money, buff or pending-plane changes, and queues a display effect for
 * the kinds that have one. AddAward applies a reward at once. For GetPlane, FiveRateCoin and
 * DoubleSpeed it also adds the type to effs. ShowEffect later drains effs, spawning stored planes
 * through AwardPlaneManager or opening BuffEffectWindow for a buff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AwardManager : SingerObject<AwardManager>
{
    public enum AwardType
    {
        None = 0,
        OneHourCoin = 1,
        GetPlane = 2,
        Diamond = 3,
        FiveRateCoin = 4,
        DoubleSpeed = 5,
        Three = 6,
        OneMinueCoin = 7,
        Sp = 8,
    }

    private float effTime = 3f;
    private List<AwardType> effs = new List<AwardType>();
    
    /// <summary>
    /// Coin rewards scale with income. The per-second rate for bmt, a big-number string, is
    /// multiplied by value hours for OneHourCoin or value minutes for OneMinueCoin, so OneHourCoin
    /// with value 2 multiplies by 7200. None and Three change nothing here.
    /// </summary>
    public void AddAward(AwardType type, int value, SceneThingManager.BigMapType bmt = SceneThingManager.BigMapType.Earth)
    {
        switch (type)
        {
            case AwardType.OneHourCoin:
                string newMoney = SLongNumberCalculator.multiply(GetMoneyManager.inst.GetMoneyPerSecond(bmt, true), value * 60 * 60);
                SLongMoneyManager.inst.AddMoney(newMoney);
                break;
            case AwardType.GetPlane:
                AwardPlaneManager.inst.AddPlane(value);
                AddEffect(type);
                break;
            case AwardType.Diamond:
                SLongMoneyManager.inst.AddMoney(value + "", SLongMoneyManager.MoneyType.Diamond);
                break;
            case AwardType.FiveRateCoin:
                BuffManager.inst.AddBuff(BuffManager.BuffType.Five, value);
                AddEffect(type);
                break;
            case AwardType.DoubleSpeed:
                BuffManager.inst.AddBuff(BuffManager.BuffType.AtkSpeed, value);
                AddEffect(type);
                break;
            case AwardType.OneMinueCoin:
                string newMoney2 = SLongNumberCalculator.multiply(GetMoneyManager.inst.GetMoneyPerSecond(bmt, true), value * 60);
                SLongMoneyManager.inst.AddMoney(newMoney2);
                break;
            case AwardType.Sp:
                SLongMoneyManager.inst.AddMoney(value + "", SLongMoneyManager.MoneyType.Sp);
                break;
        }
    }

    /// <summary>
    /// Both arguments are ignored. showEffect calls back here after each entry, so a single call
    /// empties the whole queue at once.
    /// </summary>
    public void ShowEffect(AwardType at = AwardType.None, float sec = 0)
    {
        showEffect();
    }

    void showEffect()
    {
        if (effs.Count > 0)
        {
            AwardType at = effs[0];
            Debug.LogError("增加奖励:" + at);
            // Removing the entry before the switch keeps the nested call from showing it again.
            effs.RemoveAt(0);

            switch (at)
            {
                case AwardType.GetPlane:
                    AwardPlaneManager.inst.CreateToGame();
                    break;
                case AwardType.FiveRateCoin:
                    BuffEffectWindow.inst.SetDataAndShow(BuffManager.BuffType.Five);
                    break;
                case AwardType.DoubleSpeed:
                    BuffEffectWindow.inst.SetDataAndShow(BuffManager.BuffType.AtkSpeed);
                    break;
                case AwardType.Three:
                    BuffEffectWindow.inst.SetDataAndShow(BuffManager.BuffType.Three);
                    break;
            }

            ShowEffect(at, effTime);
        }
    }

    IEnumerator waitToDo(AwardType at, System.Action func, float sec)
    {
        yield return new WaitForSeconds(sec);
        if (at == AwardType.GetPlane)
        {
            AwardPlaneManager.inst.CreateToGame();
        }
        func.Excute();
    }

    public void AddEffect(AwardType at)
    {
        if (!effs.Contains(at))
        {
            effs.Add(at);
        }
    }
}
