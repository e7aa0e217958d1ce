/*
 * Runs a timer that launches a flying reward object. Init takes effect once and waits the first
 * reward interval. It then starts the flight if the optional condition allows, or otherwise waits
 * the same interval again. When a flight ends, a random interval between the two reward settings
 * is drawn and the timer restarts. Clicking the flyer stops it and shows Page_Fixed.
 */
using System;
using UnityEngine;


public class TimeAwardManager : SingerObject<TimeAwardManager>
{
    private Func<bool> CanPlayCondition;
    private FlyRoundLineComponent flyCom;
    private CutDown cd;
    private float cdTime;
    private bool isInit;

    public TimeAwardManager()
    { 
    }

    public void Init(FlyRoundLineComponent com, Func<bool> _canPlayCondition = null)
    {
        if (isInit)
        {
            return;
        }
        // isInit is set before the null check, so a first call with a null component makes every
        // later call return early too.
        isInit = true;
        this.CanPlayCondition = _canPlayCondition;
        if (com == null)
        {
            return;
        }
        cdTime = CTProjectEntry.gameSetting.rewardTime1;
        flyCom = com;
        flyCom.OnEnd = delegate ()
        {
            cdTime = UnityEngine.Random.Range(CTProjectEntry.gameSetting.rewardTime1, CTProjectEntry.gameSetting.rewardTime2);
            cd.StartCutDown(cdTime, false);
        };
        cd = flyCom.transform.parent.gameObject.AddComponent<CutDown>();
        cd.OnTimeEnd = (CutDown _cd) =>
        {
            // A null condition means the flight is always allowed.
            if (this.CanPlayCondition == null || this.CanPlayCondition != null && this.CanPlayCondition())
            {
                flyCom.StartMove();
            }
            else
            {
                cd.StartCutDown(cdTime, false);
            }
        };
        cd.StartCutDown(cdTime, false);
        flyCom.SetActive(false);
        UtilsNGUI.SetOnClick(flyCom.gameObject, delegate (GameObject _go)
        {
            flyCom.StopMove();
            Page_Fixed.inst.Show();
        });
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
