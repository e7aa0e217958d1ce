/*
 * Tracks per-day player state in PlayerPrefs: login day count, last date, roulette spins, an FB
 * value, and daily task progress with reward flags. Awake registers the static instance and loads
 * the task counters. On the first run or a new calendar day it also increments Days, stores
 * today's date, zeroes the daily tasks, grants the VIP diamond bonus, sets roulette spins to 3 and
 * counts a sign-in. Task progress is compared with DailyTaskList targets, and OnDailyCompleted
 * fires once a target is reached.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class CacheDate : MonoBehaviour
{
    public Action OnDailyCompleted;
    public static CacheDate instance;
    public enum AdsType
	{
        Null,
        Buff,//teshu
        Defeat,
        Fixed,//dinshiguan
        LevelUp,
        Offline,
        Roulette,//piziweiao
        Shop,
        Victory,
        Rare,//宝箱
        Diamonds,
	}
    public AdsType adstype = AdsType.Null;
    public AdsType adsType { get { return adstype; } set { adstype = value; } }

    public enum DailyTask
    {
        Synthesis,
        Ads,
        Sign
    }

    public List<int> dailyList;
    public List<int> dailyFlagList;

    int _days;
    string _date;
    int _rouletteTimes;
    int _fb;
    public int FB
    {
        // A cached zero triggers a PlayerPrefs read, so a stored 0 is read again on every access.
        // Days, Date and RouletteTimes load lazily in the same way.
        get
        {
            if (_fb == 0)
            {
                _fb = PlayerPrefs.GetInt("FB");
            }
            return _fb;
        }
        set
        {
            _fb = value;
            PlayerPrefs.SetInt("FB", _fb);
        }
    }

    public int Days
    {
        get
        {
            if (_days == 0)
            {
                _days = PlayerPrefs.GetInt("Days");
            }
            return _days;
        }
        set
        {
            _days = value;
            PlayerPrefs.SetInt("Days", _days);
        }
    }
    public string Date
    {
        get
        {
            if (_date == null || _date == string.Empty)
            {
                _date = PlayerPrefs.GetString("Date");
            }
            return _date;
        }
        set
        {
            _date = value;
            PlayerPrefs.SetString("Date", _date);
        }
    }

    public int RouletteTimes
    {
        get
        {
            if (_rouletteTimes == 0)
            {
                _rouletteTimes = PlayerPrefs.GetInt("RouletteTimes");
            }
            return _rouletteTimes;
        }
        set
        {
            _rouletteTimes = value;
            PlayerPrefs.SetInt("RouletteTimes", _rouletteTimes);
        }
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    string format = "yyyy-MM-dd";
    void Awake()
    {
        instance = this;
        GetDailyTask();
        // The stored date is parsed with Convert.ToDateTime. Only whole calendar days count, so a
        // save made at 23:59 yesterday already gives day = 1.
        if (Date != null && Date != string.Empty)
        {
            DateTime now = DateTime.Now;
            DateTime past = Convert.ToDateTime(Date);
            int day = (now.Date - past.Date).Days;
            if (day > 0)
            {
                Days++;
                Date = now.ToString(format);
                ResetDailyTask();
                CheckVip();
                RouletteTimes = 3;
				UpdateDailyTask(CacheDate.DailyTask.Sign);
            }
        }
        else
        {
            Days += 1;
            Date = DateTime.Now.ToString(format);
            ResetDailyTask();
            CheckVip();
            RouletteTimes = 3;
            UpdateDailyTask(CacheDate.DailyTask.Sign);
        }
    }

    void GetDailyTask()
    {
        dailyList = new List<int>();
        dailyFlagList = new List<int>();
        // The lists are indexed by DailyTask value, so Synthesis, Ads and Sign are entries 0, 1
        // and 2. They are stored under the value's name and the name plus Flag.
        foreach (DailyTask dt in System.Enum.GetValues(typeof(DailyTask)))
        {
            dailyList.Add(PlayerPrefs.GetInt(dt.ToString()));
            dailyFlagList.Add(PlayerPrefs.GetInt(dt + "Flag"));
        }
    }

    public void UpdateDailyTask(DailyTask dt)
    {
        dailyList[(int)dt]++;
        PlayerPrefs.SetInt(dt.ToString(), dailyList[(int)dt]);
        // The event fires on every increment at or above the target, not only the first time the
        // target is reached.
        if (dailyList[(int)dt] >= DailyTaskList.inst.list[(int)dt].value)
        {
            OnDailyCompleted?.Invoke();
        }
    }

    void ResetDailyTask()
    {
        dailyList = new List<int>();
        dailyFlagList = new List<int>();
        foreach (DailyTask dt in Enum.GetValues(typeof(DailyTask)))
        {
            PlayerPrefs.SetInt(dt.ToString(), 0);
            PlayerPrefs.SetInt(dt.ToString() + "Flag", 0);
            dailyList.Add(0);
            dailyFlagList.Add(0);
        }
    }

    public void Completed(DailyTask dt)
    {
        dailyFlagList[(int)dt] = 1;
        PlayerPrefs.SetInt(dt.ToString() + "Flag", 1);
        // The table's moneyType is offset by 20000 to get the MoneyType value, so 20001 becomes 1.
        GetMoneyWindow.inst.SetDataAndShow(DailyTaskList.inst.list[(int)dt].bonusValue.ToString(),(SLongMoneyManager.MoneyType)(DailyTaskList.inst.list[(int)dt].moneyType-20000));
    }
    public bool IsCompleted(DailyTask dt)
    {
        return dailyFlagList[(int)dt] == 1 ? true : false;
    }
    public bool HaveCompleted()
    {
        for (int i = 0; i < dailyFlagList.Count; i++)
        {
            // Returns true when some task has reached its target but its flag is still 0, meaning
            // its reward has not been claimed through Completed.
            if (dailyFlagList[i] == 0 && dailyList[i] >= DailyTaskList.inst.list[i].value)
            {
                return true;
            }
        }
        return false;
    }

	
    public void CheckVip()
    {
        if (SingerObject<PlayerInfo>.inst.IsVip)
        {
            // VIP players get the Vip_DailyDiamonds value from the first GameSettingList row,
            // passed to AddMoney as a string.
            SingerObject<SLongMoneyManager>.inst.AddMoney(GameSettingList.inst.list[0].Vip_DailyDiamonds.ToString(), SLongMoneyManager.MoneyType.Diamond);
        }
    }
}
