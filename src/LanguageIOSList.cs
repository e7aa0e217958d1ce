/*
 * Lazily loads and caches the LanguageIOS rows from the JSON text asset "table/LanguageIOS" in
 * Resources. If the asset is missing or empty, an instance with an empty list is cached instead,
 * so later accesses never retry the load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LanguageIOSList
{
    public List<LanguageIOS> list;

    private static LanguageIOSList _inst;
    public static LanguageIOSList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = UnityEngine.Resources.Load<TextAsset>("table/LanguageIOS");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<LanguageIOSList>(text.text);
                }
                else
                {
                    _inst = new LanguageIOSList();
                    _inst.list = new List<LanguageIOS>();
                }
            }
            return _inst;
        }
    }
}
