using UnityEngine;

/// <summary>
/// Component singleton base: inst finds the GameObject named after T (or creates it), takes its T
/// component (or adds it) and keeps the object across scene loads.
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
                string name = typeof(T).Name;
                GameObject go = GameObject.Find(name);
                if (go == null)
                {
                    go = new GameObject(name);
                }
                _inst = go.GetComponent<T>();
                if (_inst == null)
                {
                    _inst = go.AddComponent<T>();
                }
                DontDestroyOnLoad(go);
            }
            return _inst;
        }
    }
}
