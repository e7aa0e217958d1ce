using UnityEngine;

/// <summary>
/// Component singleton base: inst creates a GameObject named after T with a T component and keeps
/// it across scene loads.
/// </summary>
public class SingerMonoObject<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _inst;

    public static T inst
    {
        get
        {
            if (_inst == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                _inst = go.AddComponent<T>();
                DontDestroyOnLoad(go);
            }
            return _inst;
        }
    }
}
