using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Diamond prices; every page reads row 0.
/// </summary>
[Serializable]
public class TableDiamondsExpend
{
    public int diamonds_Buff;
    public int diamonds_Spree;
    public int dimands_OfflineEarnings;
    public int diamonds_LuckySpin;
    public int diamones_Victory;
}

[Serializable]
public class TableDiamondsExpendList
{
    public List<TableDiamondsExpend> list;

    private static TableDiamondsExpendList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/TableDiamondsExpend and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static TableDiamondsExpendList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/TableDiamondsExpend");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<TableDiamondsExpendList>(text.text);
                }
                else
                {
                    _inst = new TableDiamondsExpendList();
                    _inst.list = new List<TableDiamondsExpend>();
                }
            }
            return _inst;
        }
    }
}
