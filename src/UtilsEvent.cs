/*
 * Extension methods for Action with zero to three arguments. Each one calls the delegate only when
 * it is not null, so callers can fire an event that nobody has set without checking first.
 */
using System;

/// <summary>
/// Null-safe delegate calls: a null delegate does nothing.
/// </summary>
public static class UtilsEvent
{
    public static void Excute(this Action action)
    {
        if (action != null)
        {
            action();
        }
    }

    public static void Excute<T1>(this Action<T1> action, T1 arg1)
    {
        if (action != null)
        {
            action(arg1);
        }
    }

    public static void Excute<T1, T2>(this Action<T1, T2> action, T1 arg1, T2 arg2)
    {
        if (action != null)
        {
            action(arg1, arg2);
        }
    }

    public static void Excute<T1, T2, T3>(this Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3)
    {
        if (action != null)
        {
            action(arg1, arg2, arg3);
        }
    }
}
