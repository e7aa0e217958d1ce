using System;
using System.Collections.Generic;

/// <summary>
/// Pools plain objects by type: GetFromPool reuses a returned object or makes a new one.
/// </summary>
public class ObjectPoolManager : SingerObject<ObjectPoolManager>
{
    private Dictionary<Type, Stack<object>> pools = new Dictionary<Type, Stack<object>>();

    public T GetFromPool<T>() where T : new()
    {
        Stack<object> pool;
        if (pools.TryGetValue(typeof(T), out pool) && pool.Count > 0)
        {
            return (T)pool.Pop();
        }
        return new T();
    }

    public void ReturnPool<T>(T obj)
    {
        Stack<object> pool;
        if (!pools.TryGetValue(typeof(T), out pool))
        {
            pool = new Stack<object>();
            pools[typeof(T)] = pool;
        }
        pool.Push(obj);
    }
}
