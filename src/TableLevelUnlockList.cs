using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level that unlocks a function.
/// </summary>
[Serializable]
public class TableLevelUnlock
{
    /// <summary>
    /// LevelUnlockMananger.UnlockFunction value; rows are kept in enum order, Page_Buff indexes them by it.
    /// </summary>
    public int id;
    /// <summary>
    /// Level from which the function is open.
    /// </summary>
    public int value;
    /// <summary>
    /// Language key of the function's name.
    /// </summary>
    public string desc;
}

[Serializable]
public class TableLevelUnlockList
{
    public List<TableLevelUnlock> list;

    private static TableLevelUnlockList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/TableLevelUnlock and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static TableLevelUnlockList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/TableLevelUnlock");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<TableLevelUnlockList>(text.text);
                }
                else
                {
                    _inst = new TableLevelUnlockList();
                    _inst.list = new List<TableLevelUnlock>();
                }
            }
            return _inst;
        }
    }
}
