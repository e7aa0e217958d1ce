/// <summary>
/// Casts a value to another type, e.g. a boxed int back to int.
/// </summary>
public static class UtilsObjectTransform
{
    public static T TransformObj<T>(this object obj)
    {
        return (T)obj;
    }

    public static TOut TransformObj<TIn, TOut>(this TIn obj)
    {
        return (TOut)(object)obj;
    }
}
