using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A daily task; rows follow the order of CacheDate.DailyTask (Synthesis, Ads, Sign).
/// </summary>
[Serializable]
public class DailyTask
{
    /// <summary>
    /// Goal count.
    /// </summary>
    public int value;
    public int bonusValue;
    /// <summary>
    /// 20000 + SLongMoneyManager.MoneyType of the bonus; also its sprite name.
    /// </summary>
    public int moneyType;
    /// <summary>
    /// Language key of the task text.
    /// </summary>
    public string desc1;
}

[Serializable]
public class DailyTaskList
{
    public List<DailyTask> list;

    private static DailyTaskList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/DailyTask and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static DailyTaskList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/DailyTask");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<DailyTaskList>(text.text);
                }
                else
                {
                    _inst = new DailyTaskList();
                    _inst.list = new List<DailyTask>();
                }
            }
            return _inst;
        }
    }
}
