using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open windows in the order they came to the top (last = top) and sends the back key
/// to the top one. CTProjectEntry calls DoUpdate each frame.
/// </summary>
public class WindowManager : SingerObject<WindowManager>
{
    private List<Window> openWindows = new List<Window>();

    public void AddWindow(Window w)
    {
        openWindows.Remove(w);
        openWindows.Add(w);
    }

    public void RemoveWindow(Window w)
    {
        openWindows.Remove(w);
    }

    /// <summary>
    /// The highest depth among the open windows other than w (0 when there is none).
    /// </summary>
    public int TopDepth(Window w)
    {
        int top = 0;
        for (int i = 0; i < openWindows.Count; i++)
        {
            if (openWindows[i] != w && openWindows[i].depth > top)
            {
                top = openWindows[i].depth;
            }
        }
        return top;
    }

    /// <summary>
    /// Brings the open window w to the top and hides every other open window except the main
    /// window (GameWindow). The pages call it a moment after they open, so a w closed since then
    /// stays closed.
    /// </summary>
    public void ShowOneWindow(Window w)
    {
        if (!openWindows.Contains(w))
        {
            return;
        }
        AddWindow(w);
        List<Window> others = new List<Window>(openWindows);
        for (int i = 0; i < others.Count; i++)
        {
            if (others[i] != w && !(others[i] is GameWindow))
            {
                others[i].Hide();
            }
        }
    }

    /// <summary>
    /// The back key (Escape) goes to DoPauseKey of the top open window.
    /// </summary>
    public void DoUpdate(float deltaTime)
    {
        if (Input.GetKeyDown(KeyCode.Escape) && openWindows.Count > 0)
        {
            openWindows[openWindows.Count - 1].DoPauseKey();
        }
    }
}
