/*
 * A serializable item row and its list, loaded once as JSON from the Resources text asset
 * "table/Item".
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Item
{
    /// <summary>
    /// id
    /// </summary>
    public int id;
    /// <summary>
    /// 名字
    /// </summary>
    public string name;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
}

[Serializable]
public class ItemList
{
    public List<Item> list;

    private static ItemList _inst;
    /// <summary>
    /// Loads lazily on first access and caches the result. A missing or empty asset caches an
    /// instance with an empty list, and the load is never tried again.
    /// </summary>
    public static ItemList inst
    {
        get
        {
            if (_inst == null)
            {
                var text = UnityEngine.Resources .Load<UnityEngine.TextAsset>("table/Item");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = UnityEngine.JsonUtility.FromJson<ItemList>(text.text);
                }
                else
                {
                    _inst = new ItemList();
                    _inst.list = new List<Item>();
                }
            }
            return _inst;
        }
    }
}
