using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A warrior level of table/Thing; JsonUtility maps the fields by name.
/// </summary>
[Serializable]
public class TableThing
{
    /// <summary>
    /// The level, 1..n.
    /// </summary>
    public int id;
    /// <summary>
    /// Shown as is on the shop row's level label.
    /// </summary>
    public string name;
    /// <summary>
    /// Coins earned each second while on the board.
    /// </summary>
    public string moneyPerSec;
    /// <summary>
    /// First coin price in the shop.
    /// </summary>
    public string moneyBuyStart;
    /// <summary>
    /// Diamond price in the shop and in the rare box.
    /// </summary>
    public int diamondBuy;
    /// <summary>
    /// Bars of the shop and rare box pages, 0..1.
    /// </summary>
    public float atkSpeedRate;
    public float atkRate;
    /// <summary>
    /// Damage of one hit in battle.
    /// </summary>
    public string atk;
    /// <summary>
    /// Seconds between two hits in battle.
    /// </summary>
    public float atkCd;
}

[Serializable]
public class TableThingList
{
    public List<TableThing> list;

    private static TableThingList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/Thing and cached for the process. A
    /// missing or empty asset gives an empty list.
    /// </summary>
    public static TableThingList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/Thing");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<TableThingList>(text.text);
                }
                else
                {
                    _inst = new TableThingList();
                    _inst.list = new List<TableThing>();
                }
            }
            return _inst;
        }
    }
}
