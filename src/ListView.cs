using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of rows made from the template child "item" (found, or created when missing, and kept
/// inactive). SetData shows one row per datum: rows are reused, a new row gets a ListItem and one
/// OnInitItemEvent, every shown row gets OnDisplayItemEvent with its datum, extra rows are hidden.
/// </summary>
public class ListView : MonoBehaviour
{
    public Action<ListItem> OnInitItemEvent;
    public Action<ListItem, object> OnDisplayItemEvent;

    private GameObject template;
    private List<ListItem> items = new List<ListItem>();
    private int count;

    public void SetData(List<int> datas)
    {
        if (template == null)
        {
            Transform t = transform.Find("item");
            if (t == null)
            {
                t = new GameObject("item").transform;
                t.SetParent(transform);
            }
            template = t.gameObject;
            template.SetActive(false);
        }
        count = datas.Count;
        for (int i = 0; i < count; i++)
        {
            ListItem it;
            if (i < items.Count)
            {
                it = items[i];
                it.gameObject.SetActive(true);
            }
            else
            {
                GameObject go = Instantiate(template);
                go.transform.SetParent(transform);
                go.SetActive(true);
                it = go.AddComponent<ListItem>();
                items.Add(it);
                UtilsEvent.Excute(OnInitItemEvent, it);
            }
            UtilsEvent.Excute(OnDisplayItemEvent, it, (object)datas[i]);
        }
        for (int i = count; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The rows in use, in data order.
    /// </summary>
    public List<ListItem> GetLitems()
    {
        return items.GetRange(0, count);
    }

    public ListItem GetListItem(int index)
    {
        return UtilsCollections.GetByIndex(GetLitems(), index);
    }
}
