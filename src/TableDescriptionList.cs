using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tip message; the code reads rows by index (0 locked feature, 6 revive, 7 no video, 8 defeat).
/// </summary>
[Serializable]
public class TableDescription
{
    /// <summary>
    /// Language key of the message.
    /// </summary>
    public string desc;
}

[Serializable]
public class TableDescriptionList
{
    public List<TableDescription> list;

    private static TableDescriptionList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/TableDescription and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static TableDescriptionList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/TableDescription");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<TableDescriptionList>(text.text);
                }
                else
                {
                    _inst = new TableDescriptionList();
                    _inst.list = new List<TableDescription>();
                }
            }
            return _inst;
        }
    }
}
