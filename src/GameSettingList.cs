using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game settings; row 0 is used (CTProjectEntry.gameSetting).
/// </summary>
[Serializable]
public class GameSetting
{
    /// <summary>
    /// Seconds between two uses of the ad button (AdsBtnShowRule).
    /// </summary>
    public int ads_BuyTime;
    /// <summary>
    /// Seconds before an egg opens by itself.
    /// </summary>
    public float autoOpenCD;
    /// <summary>
    /// Levels above the produce level of a warrior from a box.
    /// </summary>
    public int box_IncLv;
    /// <summary>
    /// AwardManager.AwardType of the box award.
    /// </summary>
    public int box_award_id;
    /// <summary>
    /// Attack speed added by taps, in percent.
    /// </summary>
    public float slideIncSpeed;
    /// <summary>
    /// Seconds of the attack speed buff bought on Page_Buff.
    /// </summary>
    public int inc_Buff_Time;
    /// <summary>
    /// Seconds of the coin buff bought on Page_Buff.
    /// </summary>
    public int inc_buff2_Time;
    /// <summary>
    /// Seconds that fill the buff bars.
    /// </summary>
    public float lim_Buff_Time;
    public float lim_Buff2_Time;
    public int Vip_DailyDiamonds;
    public int shareDiamonsd;
    /// <summary>
    /// Seconds before Page_Fixed closes by itself.
    /// </summary>
    public float spree_DisplayTime;
    /// <summary>
    /// Seconds before Page_Victory closes by itself.
    /// </summary>
    public float victory_DisplayTime;
    /// <summary>
    /// First wait of the flying gift, and the range of the later waits, in seconds.
    /// </summary>
    public float rewardTime1;
    public float rewardTime2;
    /// <summary>
    /// Seconds of the package timer (TimeAwardNewManager).
    /// </summary>
    public float spreeTime1;
}

[Serializable]
public class GameSettingList
{
    public List<GameSetting> list;

    private static GameSettingList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/GameSetting and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static GameSettingList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/GameSetting");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<GameSettingList>(text.text);
                }
                else
                {
                    _inst = new GameSettingList();
                    _inst.list = new List<GameSetting>();
                }
            }
            return _inst;
        }
    }
}
