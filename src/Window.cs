using UnityEngine;

/// <summary>
/// Base of every page. Show runs DoInit once (before the page's object is first activated, so its
/// Awake/OnEnable can use what DoInit set), activates the object, registers it as the top open
/// window in WindowManager and calls DoShow. Hide of an open window calls DoHide, deactivates the
/// object and unregisters it; Hide of a window that is not open does nothing.
/// </summary>
public class Window : MonoBehaviour
{
    private bool isInit;
    private bool isShow;
    private int _depth;

    /// <summary>
    /// The window's depth; written to its UIPanel when it has one.
    /// </summary>
    public int depth
    {
        get { return _depth; }
        set
        {
            _depth = value;
            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.depth = value;
            }
        }
    }

    public void Show()
    {
        if (!isInit)
        {
            isInit = true;
            DoInit();
        }
        isShow = true;
        gameObject.SetActive(true);
        SingerObject<WindowManager>.inst.AddWindow(this);
        DoShow();
    }

    public void Hide()
    {
        if (!isShow)
        {
            return;
        }
        isShow = false;
        DoHide();
        gameObject.SetActive(false);
        SingerObject<WindowManager>.inst.RemoveWindow(this);
    }

    /// <summary>
    /// Puts the window on top of the open windows, with a depth above theirs.
    /// </summary>
    public void FreshDepth()
    {
        depth = SingerObject<WindowManager>.inst.TopDepth(this) + 1;
        SingerObject<WindowManager>.inst.AddWindow(this);
        DoTop();
    }

    protected virtual void DoInit()
    {
    }

    protected virtual void DoShow()
    {
    }

    protected virtual void DoHide()
    {
    }

    /// <summary>
    /// Called when the window is brought to the top (FreshDepth).
    /// </summary>
    protected virtual void DoTop()
    {
    }

    protected virtual void ReLoad()
    {
    }

    /// <summary>
    /// The back key, sent by WindowManager to the top open window.
    /// </summary>
    public virtual void DoPauseKey()
    {
    }

    /// <summary>
    /// Shows any value as text; null shows as empty.
    /// </summary>
    public void SetText(UILabel label, object value)
    {
        label.text = value == null ? string.Empty : value.ToString();
    }

    public void SetSprite(UISprite sprite, string spriteName)
    {
        sprite.spriteName = spriteName;
    }

    public void SetActive(GameObject go, bool active)
    {
        go.SetActive(active);
    }
}
