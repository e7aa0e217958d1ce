using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An award of the flying gift (Page_Fixed).
/// </summary>
[Serializable]
public class TableSpree
{
    /// <summary>
    /// AwardManager.AwardType value.
    /// </summary>
    public int award_id;
    public int award_value;
    /// <summary>
    /// Sprite name of the award (the id of the item it shows).
    /// </summary>
    public int icon;
    /// <summary>
    /// Language key of the award text.
    /// </summary>
    public string desc2;
    /// <summary>
    /// Running total of the chances in percent; the last row is 100.
    /// </summary>
    public float rate;
}

[Serializable]
public class TableSpreeList
{
    public List<TableSpree> list;

    private static TableSpreeList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/TableSpree and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static TableSpreeList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/TableSpree");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<TableSpreeList>(text.text);
                }
                else
                {
                    _inst = new TableSpreeList();
                    _inst.list = new List<TableSpree>();
                }
            }
            return _inst;
        }
    }
}
