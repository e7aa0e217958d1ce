// Stand-in for NGUI's input side (UICamera.Notify, UIEventListener, UIButton); NGUI itself is absent.
// The host delivers clicks and drops through UICamera.Notify.
using UnityEngine;

/// <summary>NGUI's event system; here only its message delivery.</summary>
public static class UICamera
{
    /// <summary>
    /// Sends funcName (e.g. "OnClick" with null, "OnDrop" with the dragged GameObject) to the object's
    /// components, unless the object is inactive in the hierarchy, its collider is disabled or its
    /// UIButton is not enabled.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }
        // GetComponents, not GetComponent: inside a placeholder GetComponent would add what is missing.
        Collider[] colliders = go.GetComponents<Collider>();
        if (colliders.Length > 0 && !colliders[0].enabled)
        {
            return;
        }
        UIButton[] buttons = go.GetComponents<UIButton>();
        if (buttons.Length > 0 && !buttons[0].isEnabled)
        {
            return;
        }
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>Receives the messages NGUI sends to an object and hands them to delegates.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);

    public VoidDelegate onClick;
    public ObjectDelegate onDrop;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    void OnDrop(GameObject go)
    {
        if (onDrop != null) onDrop(gameObject, go);
    }

    /// <summary>The object's listener, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener[] found = go.GetComponents<UIEventListener>();
        return found.Length > 0 ? found[0] : go.AddComponent<UIEventListener>();
    }
}

/// <summary>A button; isEnabled also switches the object's collider, as NGUI does.</summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider[] colliders = GetComponents<Collider>();
            return colliders.Length == 0 || colliders[0].enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider[] colliders = GetComponents<Collider>();
            if (colliders.Length > 0) colliders[0].enabled = value;
            enabled = value;
        }
    }
}
