using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The language table: one Language row per key.
/// </summary>
[Serializable]
public class LanguageList
{
    public List<Language> list;

    private static LanguageList _inst;

    /// <summary>
    /// Loaded lazily on first access from Resources table/Language and cached for the process.
    /// A missing or empty asset gives an empty list.
    /// </summary>
    public static LanguageList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/Language");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<LanguageList>(text.text);
                }
                else
                {
                    _inst = new LanguageList();
                    _inst.list = new List<Language>();
                }
            }
            return _inst;
        }
    }
}
