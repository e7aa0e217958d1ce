using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NGUI helpers: sprites, labels, depth, clicks and tweens.
/// </summary>
public static class UtilsNGUI
{
    public static void SetSprite(this UISprite sprite, string spriteName)
    {
        sprite.spriteName = spriteName;
    }

    public static void SetText(UILabel label, string text)
    {
        label.text = text;
    }

    public static void SetDepth(UISprite sprite, int depth)
    {
        sprite.depth = depth;
    }

    /// <summary>
    /// Plays the tween from its beginning: forward from "from" to "to", or back from "to" to "from".
    /// </summary>
    public static void PlayTween(this UITweener tw, bool forward = true)
    {
        tw.Play(forward);
        tw.ResetToBeginning();
    }

    public static void PlayTweens(this List<UITweener> tws)
    {
        for (int i = 0; i < tws.Count; i++)
        {
            PlayTween(tws[i]);
        }
    }

    /// <summary>
    /// Replaces the tween's finish callbacks with this one.
    /// </summary>
    public static void SetTweenFinishEvent(this UITweener tw, Action<UITweener> action)
    {
        tw.SetOnFinished(() => action(tw));
    }

    /// <summary>
    /// Adds a finish callback to the ones the tween has.
    /// </summary>
    public static void AddTweenFinishEvent(this UITweener tw, Action<UITweener> action)
    {
        tw.AddOnFinished(() => action(tw));
    }

    /// <summary>
    /// Plays the sprite animation from its first frame.
    /// </summary>
    public static void PlayAnimatiob(UISpriteAnimation ani)
    {
        ani.ResetToBeginning();
        ani.Play();
    }

    /// <summary>
    /// Sets the object's click handler (through UIEventListener).
    /// </summary>
    public static void SetOnClick(GameObject go, Action<GameObject> action)
    {
        UIEventListener.Get(go).onClick = (g) => action(g);
    }
}
