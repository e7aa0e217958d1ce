using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One of the three time props on Page_Buff.
/// </summary>
[Serializable]
public class TableTimeProps
{
    /// <summary>
    /// Diamond price.
    /// </summary>
    public int diamonds_TimeProps;
    /// <summary>
    /// Seconds of income that the purchase pays.
    /// </summary>
    public int getTimes;
}

[Serializable]
public class TableTimePropsList
{
    public List<TableTimeProps> list;

    private static TableTimePropsList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/TableTimeProps and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static TableTimePropsList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/TableTimeProps");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<TableTimePropsList>(text.text);
                }
                else
                {
                    _inst = new TableTimePropsList();
                    _inst.list = new List<TableTimeProps>();
                }
            }
            return _inst;
        }
    }
}
