using System;
using System.Collections.Generic;

/// <summary>
/// Named events: DispatchEvent calls every handler added under the name, in the order added.
/// </summary>
public class EventDispatcher : SingerObject<EventDispatcher>
{
    private Dictionary<string, List<Action<object>>> events = new Dictionary<string, List<Action<object>>>();

    public void AddEvent(string key, Action<object> action)
    {
        List<Action<object>> list;
        if (!events.TryGetValue(key, out list))
        {
            list = new List<Action<object>>();
            events[key] = list;
        }
        list.Add(action);
    }

    public void RemoveEvent(string key, Action<object> action)
    {
        List<Action<object>> list;
        if (events.TryGetValue(key, out list))
        {
            list.Remove(action);
        }
    }

    /// <summary>
    /// Calls the handlers over a copy, so a handler may add or remove handlers.
    /// </summary>
    public void DispatchEvent(string key, object obj = null)
    {
        List<Action<object>> list;
        if (events.TryGetValue(key, out list))
        {
            Action<object>[] handlers = list.ToArray();
            for (int i = 0; i < handlers.Length; i++)
            {
                handlers[i](obj);
            }
        }
    }
}
