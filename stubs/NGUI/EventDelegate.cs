// Stand-in for NGUI's EventDelegate (the callback lists of the tweeners); NGUI itself is absent.
using System.Collections.Generic;

/// <summary>
/// A callback kept in an NGUI event list (e.g. UITweener.onFinished).
/// </summary>
public class EventDelegate
{
    /// <summary>
    /// Only the plain-callback form exists here. NGUI's EventDelegate also supports
    /// target-and-method-name delegates with parameters, and a oneShot flag that Execute(list)
    /// honours by removing the entry.
    /// </summary>
    public delegate void Callback();

    private Callback mCachedCallback;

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

    /// <summary>Runs every delegate of the list.</summary>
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
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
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
        list.Add(new EventDelegate(ev.mCachedCallback));
    }
}
