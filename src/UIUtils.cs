using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Open/close animation of the pages, colours and time text.
/// </summary>
public static class UIUtils
{
    /// <summary>
    /// A tap on a page's shadow (backdrop) closes the page.
    /// </summary>
    public static bool CanClose = true;

    /// <summary>
    /// Shows the shadow and plays the window's tween forward from the start; the callback runs
    /// when the tween has finished. toTop also raises the window above the open windows
    /// (Window.FreshDepth).
    /// </summary>
    public static void OpenWindows(UITweener tw, Window w, GameObject shadow, Action callback = null, bool toTop = false)
    {
        if (shadow != null)
        {
            shadow.SetActive(true);
        }
        if (toTop)
        {
            w.FreshDepth();
        }
        tw.SetTweenFinishEvent((_tw) =>
        {
            UtilsEvent.Excute(callback);
        });
        tw.PlayTween(true);
    }

    /// <summary>
    /// Hides the shadow and plays the window's tween back; at its end the callback runs and then
    /// the window hides.
    /// </summary>
    public static void CloseWindows(UITweener tw, Window w, GameObject shadow, Action callback = null)
    {
        if (shadow != null)
        {
            shadow.SetActive(false);
        }
        tw.SetTweenFinishEvent((_tw) =>
        {
            UtilsEvent.Excute(callback);
            w.Hide();
        });
        tw.PlayReverse();
    }

    /// <summary>
    /// "RRGGBBAA".
    /// </summary>
    public static Color HexToColor(string hex)
    {
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
        return new Color32(r, g, b, a);
    }

    /// <summary>
    /// Seconds as "HH:MM:SS", e.g. 3725 gives "01:02:05".
    /// </summary>
    public static string TransformSecond(int seconds)
    {
        return UtilsTime.GetHHMMSSString(seconds);
    }
}
