/*
 * Holds the item table and the player's item counts, and raises callbacks and dispatcher events
 * whenever a count changes. Init loads the table from ItemList and the counts from the cache named
 * by CacheName. Save writes the counts back; nothing here saves on its own, so changes stay in
 * memory until Save is called. Items are sorted into kinds by id range.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ItemManager : SingerObject<ItemManager>
{
    /// <summary>
    /// 道具改变时候的回调
    /// </summary>
    public Action<int, int> OnItemCountChange;
    /// <summary>
    /// 消耗道具的回调
    /// </summary>
    public Action<int, int> OnUseItem;

    private Dictionary<int, Item> items = new Dictionary<int, Item>();

    private Dictionary<int, int> itemCounts = new Dictionary<int, int>();

    string CacheName = Application.productName + "_Items";

    public enum ItemType : int
    {
        /// <summary>
        /// 普通物品
        /// </summary>
        Normal=10000,
        /// <summary>
        /// 皮肤物品
        /// </summary>
        Skin = 20000,
        /// <summary>
        /// 特殊东西
        /// </summary>
        Money = 30000,

    }


    /// <summary>
    /// The ranges are: up to 10000 is normal, 10001 to 20000 is skin, and 20001 to 30000 is money.
    /// For example, 15000 is skin and 25000 is money. Ids of zero or below count as normal, and ids
    /// above 30000 match no kind.
    /// </summary>
    public bool IsNormalItem(int id)
    {
        return id <= (int)ItemType.Normal;
    }
    public bool IsSkin(int id)
    {
        return id <= (int)ItemType.Skin&&!IsNormalItem(id);
    }
    public bool IsMoney(int id)
    {
        return id <= (int)ItemType.Money && id > (int)ItemType.Skin;
    }
   
    public List<int> GetItemIdsByType(ItemType type)
    {
        List<int> list = new List<int>();
        int intType = (int)type;
        UtilsCollections.DicDoSomething(items, (k, v) =>
        {
            // Only ids present in the table are walked, so counts for ids with no table row are
            // never listed.
            if (type == ItemType.Normal ? IsNormalItem(k) : type == ItemType.Skin ? IsSkin(k) : IsMoney(k))
            {
                list.Add(k);
            }
        });
        return list;
    }

    public void Init()
    {
        ReloadTable();
        ReloadUserData();
    }

    public int GetItemCount(int id)
    {
        int count = 0;
        // TryGetValue leaves 0 for an unknown id, so a missing item reads as zero.
        itemCounts.TryGetValue(id, out count);
        return count;
    }

    public string GetItemName(int id)
    {
        Item item = GetItem(id);
        return item != null ? item.name : string.Empty;
    }

    public string GetItemDesc(int id)
    {
        Item item = GetItem(id);
        return item != null ? item.desc : string.Empty;

    }

    public Item GetItem(int id)
    {
        return items.ContainsKey(id) ? items[id] : null;
    }

    public void AddItem(int id, int count)
    {
        if (itemCounts.ContainsKey(id))
        {
            // The count is added as given, with no check on its sign.
            itemCounts[id] += count;
        }
        else
        {
            itemCounts[id] = count;
        }
        // Listeners receive the change, not the new total. For example, owning 3 and adding 2
        // reports (id, 2).
        UtilsEvent.Excute(OnItemCountChange, id, count);
        SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnItemCountChange, new int[] { id, count });

    }

    public void UseItem(int id, int count)
    {
        // An id with no stored count does nothing and fires no events. Otherwise nothing compares
        // the amount with the current count, so the stored value can drop below zero.
        if (itemCounts.ContainsKey(id))
        {
            itemCounts[id] -= count;
            // Change listeners get the negative delta, while use listeners get the positive amount
            // used.
            UtilsEvent.Excute(OnItemCountChange, id, -count);
            SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnItemCountChange, new int[] { id, -count});
            UtilsEvent.Excute(OnUseItem, id, count);
            SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnUseItem, new int[] { id, count });
        }

    }

    public void Save()
    {
        UtilsTableData.SaveDatas(CacheName, itemCounts);
    }

    public void ReloadTable()
    {
        // Clearing first drops rows that are gone from the table. A later row with a repeated id
        // overwrites the earlier one.
        items.Clear();
        var list = ItemList.inst;
        if (list != null)
        {
            UtilsCollections.ListDoSomething(list.list, (it, ind) =>
            {
                if (it != null)
                {
                    items[it.id] = it;
                }
            });
        }
    }

    public void ReloadUserData()
    {
        // Replaces the whole dictionary with the cached one, dropping any changes not yet saved.
        itemCounts =  UtilsTableData.GetIntIntDatasFromCache(CacheName);
    }
}
