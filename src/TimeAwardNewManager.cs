/*
 * Runs two separate countdowns on this object, one for a money award and one for a gift package,
 * each first set from game settings. When a countdown ends and its optional condition is null or
 * returns true, the matching OnAwardMoneyTimeEnd or OnAwardPackageTimeEnd is raised; otherwise
 * that round raises nothing. Init takes effect only once.
 */
using System;
using UnityEngine;


public class TimeAwardNewManager : SingerMonoObject<TimeAwardNewManager>
{
    public Action OnAwardMoneyTimeEnd;
    public Action OnAwardPackageTimeEnd;

    private Func<bool> CanPlayCondition;
    private Func<bool> CanPlayCondition2;
    private CutDown cd;
    private CutDown cd2;
    private float cdTime, cdTime2;
    private bool isInit;

    public void Init(Func<bool> _canPlayCondition = null, Func<bool> _canPlayCondition2 = null)
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        this.CanPlayCondition = _canPlayCondition;
        this.CanPlayCondition2 = _canPlayCondition2;
        cdTime = CTProjectEntry.gameSetting.rewardTime1;
        cdTime2 = CTProjectEntry.gameSetting.spreeTime1;
        cd = this.gameObject.AddComponent<CutDown>();
        cd.OnTimeEnd = (CutDown _cd) =>
        {
            // A null condition counts as allowed, so the callback fires.
            if (this.CanPlayCondition == null || this.CanPlayCondition != null && this.CanPlayCondition())
            {
                UtilsEvent.Excute( OnAwardMoneyTimeEnd );
            }
        };
        cd.StartCutDown(cdTime, true);

        cd2 = this.gameObject.AddComponent<CutDown>();
        cd2.OnTimeEnd = (CutDown _cd) =>
        {
            if (this.CanPlayCondition2 == null || this.CanPlayCondition2 != null && this.CanPlayCondition2())
            {
                UtilsEvent.Excute( OnAwardPackageTimeEnd );
            }
        };
        cd2.StartCutDown(cdTime2, true);

        // Both countdowns are given the game reference only after they have already been started.
        cd.game = CTProjectEntry.inst.game;
        cd2.game = CTProjectEntry.inst.game;
    }

    public void ResetMoneyAward()
    {
        // Does nothing before Init, since cd is created there. After Init, it restarts only the
        // money countdown from the first reward interval.
        if (cd != null)
        {
            cdTime = CTProjectEntry.gameSetting.rewardTime1;
            if(cd != null)
                cd.StartCutDown(cdTime, true);
        }
    }

    public void GetAward(int index)
    {
        // index is a position in the spree table, and a null row grants nothing.
        TableSpree tableSpr = TableSpreeList.inst.list.GetByIndex(index);
        if (tableSpr != null)
        {
            AwardManager.inst.AddAward((AwardManager.AwardType)tableSpr.award_id, tableSpr.award_value, GameSceneManager.inst.curMap);
        }
    }
}
