using UnityEngine;

/// <summary>
/// Parenting and activation helpers for GameObjects and components.
/// </summary>
public static class UtilsGameObject
{
    public static void SetParent(this GameObject go, GameObject parent)
    {
        go.transform.SetParent(parent.transform);
    }

    public static void SetActive(this GameObject go, bool active)
    {
        go.SetActive(active);
    }

    /// <summary>
    /// Activates or deactivates the component's GameObject.
    /// </summary>
    public static void SetActive(this Component com, bool active)
    {
        com.gameObject.SetActive(active);
    }
}
