// Stand-in for NGUI's EventDelegate (the callback lists of tweeners and buttons); NGUI itself is absent.
using System.Collections.Generic;

/// <summary>
/// A callback kept in an NGUI event list (e.g. UITweener.onFinished).
/// </summary>
public class EventDelegate
{
    public delegate void Callback();

    /// <summary>When true the delegate is removed from its list after it has run once.</summary>
    public bool oneShot = false;

    private Callback mCachedCallback;

    public EventDelegate() { }

    public EventDelegate(Callback call)
    {
        mCachedCallback = call;
    }

    public bool Execute()
    {
        if (mCachedCallback == null)
        {
            return false;
        }
        mCachedCallback();
        return true;
    }

    /// <summary>Runs every delegate of the list; one-shot delegates are removed after running.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }

    /// <summary>Clears the list and adds the callback.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return null;
        }
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            return null;
        }
        foreach (EventDelegate ed in list)
        {
            if (ed != null && ed.mCachedCallback == callback)
            {
                return ed;
            }
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        Add(list, ev, ev.oneShot);
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null)
        {
            return;
        }
        foreach (EventDelegate ed in list)
        {
            if (ed == ev || (ed != null && ed.mCachedCallback != null && ed.mCachedCallback == ev.mCachedCallback))
            {
                return;
            }
        }
        EventDelegate copy = new EventDelegate(ev.mCachedCallback);
        copy.oneShot = oneShot;
        list.Add(copy);
    }
}
