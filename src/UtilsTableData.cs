/*
 * SaveDatas turns each key and value into its invariant-culture string, escapes both and stores
 * the joined text in PlayerPrefs. Read reverses this: it splits on '&', cuts each part at its
 * first '=' and unescapes both halves. The typed getters parse with the invariant culture, and
 * when a key repeats, the later pair wins.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Saves dictionaries in PlayerPrefs as one string under a key ("k=v&amp;k=v", each part
/// URI-escaped) and reads them back; a key never saved gives an empty dictionary.
/// </summary>
public static class UtilsTableData
{
    public static void SaveDatas<K, V>(string key, Dictionary<K, V> datas)
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<K, V> kv in datas)
        {
            // Escaping keeps separators inside the data from splitting it. For example, key a&b
            // with value x=y is saved as a%26b=x%3Dy and reads back unchanged.
            parts.Add(Uri.EscapeDataString(Convert.ToString(kv.Key, CultureInfo.InvariantCulture))
                + "=" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
        // An empty dictionary saves an empty string, which Read treats like a key never saved, so
        // it reads back as an empty dictionary.
        PlayerPrefs.SetString(key, string.Join("&", parts.ToArray()));
    }

    public static Dictionary<int, int> GetIntIntDatasFromCache(string key)
    {
        Dictionary<int, int> datas = new Dictionary<int, int>();
        foreach (KeyValuePair<string, string> kv in Read(key))
        {
            // A value that is not an int in invariant form makes int.Parse throw, and then nothing
            // is returned. This includes a value saved from a long above int.MaxValue.
            datas[int.Parse(kv.Key, CultureInfo.InvariantCulture)] = int.Parse(kv.Value, CultureInfo.InvariantCulture);
        }
        return datas;
    }

    public static Dictionary<int, long> GetIntLongDatasFromCache(string key)
    {
        Dictionary<int, long> datas = new Dictionary<int, long>();
        foreach (KeyValuePair<string, string> kv in Read(key))
        {
            datas[int.Parse(kv.Key, CultureInfo.InvariantCulture)] = long.Parse(kv.Value, CultureInfo.InvariantCulture);
        }
        return datas;
    }

    public static Dictionary<string, string> GetStringStringDatasFromCache(string key)
    {
        Dictionary<string, string> datas = new Dictionary<string, string>();
        foreach (KeyValuePair<string, string> kv in Read(key))
        {
            datas[kv.Key] = kv.Value;
        }
        return datas;
    }

    private static List<KeyValuePair<string, string>> Read(string key)
    {
        List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
        string text = PlayerPrefs.GetString(key, string.Empty);
        if (string.IsNullOrEmpty(text))
        {
            return pairs;
        }
        foreach (string part in text.Split('&'))
        {
            // Every part written by SaveDatas holds an '='. Text with a part that lacks one gives
            // -1 here, and Substring then throws ArgumentOutOfRangeException.
            int eq = part.IndexOf('=');
            pairs.Add(new KeyValuePair<string, string>(
                Uri.UnescapeDataString(part.Substring(0, eq)),
                Uri.UnescapeDataString(part.Substring(eq + 1))));
        }
        return pairs;
    }
}
