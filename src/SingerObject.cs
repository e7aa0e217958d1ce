using UnityEngine;

/// <summary>
/// Plain singleton base: inst is created on first use and lives as long as the process.
/// </summary>
public class SingerObject<T> where T : class, new()
{
    private static T _inst;

    public static T inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new T();
            }
            return _inst;
        }
    }

    /// <summary>
    /// Lets a plain manager keep the GameObjects it creates across scene loads.
    /// </summary>
    public static void DontDestroyOnLoad(GameObject go)
    {
        UnityEngine.Object.DontDestroyOnLoad(go);
    }
}
