using System;
using System.Collections.Generic;

/// <summary>
/// Loops and safe look-ups over lists and dictionaries.
/// </summary>
public static class UtilsCollections
{
    /// <summary>
    /// Calls the action with each element and its index, by index, so the action may write
    /// elements of the list.
    /// </summary>
    public static void ListDoSomething<T>(this List<T> list, Action<T, int> action)
    {
        for (int i = 0; i < list.Count; i++)
        {
            action(list[i], i);
        }
    }

    /// <summary>
    /// Calls the action with each key and value, over a copy of the entries, so the action may
    /// change the dictionary.
    /// </summary>
    public static void DicDoSomething<K, V>(this Dictionary<K, V> dic, Action<K, V> action)
    {
        List<KeyValuePair<K, V>> entries = new List<KeyValuePair<K, V>>(dic);
        for (int i = 0; i < entries.Count; i++)
        {
            action(entries[i].Key, entries[i].Value);
        }
    }

    /// <summary>
    /// The element at index, or default when the list is null or the index out of range.
    /// </summary>
    public static T GetByIndex<T>(this List<T> list, int index)
    {
        if (list == null || index < 0 || index >= list.Count)
        {
            return default(T);
        }
        return list[index];
    }

    /// <summary>
    /// The value under key, or default when the key is absent.
    /// </summary>
    public static V GetByKey<K, V>(this Dictionary<K, V> dic, K key)
    {
        V value;
        dic.TryGetValue(key, out value);
        return value;
    }
}
