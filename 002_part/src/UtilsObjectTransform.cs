using System;

/// <summary>
/// Casts or converts a value to another type, e.g. a boxed int back to int.
/// </summary>
public static class UtilsObjectTransform
{
    public static T TransformObj<T>(this object obj)
    {
        if (obj is T)
        {
            return (T)obj;
        }
        return (T)Convert.ChangeType(obj, typeof(T));
    }

    public static TOut TransformObj<TIn, TOut>(this TIn obj)
    {
        object o = obj;
        if (o is TOut)
        {
            return (TOut)o;
        }
        return (TOut)Convert.ChangeType(o, typeof(TOut));
    }
}
