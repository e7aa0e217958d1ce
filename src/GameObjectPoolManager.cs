using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools GameObjects by key: a returned object is deactivated and kept; an empty pool instantiates
/// the prefab (the copy keeps the prefab's active state and has no parent).
/// </summary>
public class GameObjectPoolManager : SingerMonoObject<GameObjectPoolManager>
{
    private Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    public GameObject GetGameObjectFromPool(GameObject prefab, string key)
    {
        List<GameObject> pool;
        if (pools.TryGetValue(key, out pool) && pool.Count > 0)
        {
            GameObject go = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
            return go;
        }
        return Instantiate(prefab);
    }

    public void ReturnGameObjectPool(GameObject go, string key)
    {
        List<GameObject> pool;
        if (!pools.TryGetValue(key, out pool))
        {
            pool = new List<GameObject>();
            pools[key] = pool;
        }
        go.SetActive(false);
        pool.Add(go);
    }
}
