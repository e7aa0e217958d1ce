using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One of the six awards of the wheel (Page_Roulette).
/// </summary>
[Serializable]
public class TableLuckSpin
{
    /// <summary>
    /// Language key of the award text.
    /// </summary>
    public string desc;
    /// <summary>
    /// AwardManager.AwardType value.
    /// </summary>
    public int award_id;
    public int award_value;
}

[Serializable]
public class TableLuckSpinList
{
    public List<TableLuckSpin> list;

    private static TableLuckSpinList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/TableLuckSpin and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static TableLuckSpinList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/TableLuckSpin");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<TableLuckSpinList>(text.text);
                }
                else
                {
                    _inst = new TableLuckSpinList();
                    _inst.list = new List<TableLuckSpin>();
                }
            }
            return _inst;
        }
    }
}
