using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of a ListView; keeps the row's widgets under string keys.
/// </summary>
public class ListItem : MonoBehaviour
{
    private Dictionary<string, object> customObjs = new Dictionary<string, object>();

    public void AddCustomObj<T>(string key, T obj)
    {
        customObjs[key] = obj;
    }

    public T GetCustomObj<T>(string key)
    {
        return (T)customObjs[key];
    }
}
