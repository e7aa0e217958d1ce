/*
 * Drives the game from standard input. Main puts a CTProjectEntry on a placeholder scene root and
 * runs one frame so that its Start can set the game up. It then hands each line to Run as
 * space-separated words. A click or drop finds an object by path and delivers the message through
 * UICamera.Notify, a key is queued for the next frame, and a wait advances game time by whole
 * frames. When input ends or quit is read, EngineHost.Quit sends the pause and quit messages, and
 * CTProjectEntry saves on those.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host: loads the scene (a placeholder object with the scene entry CTProjectEntry), runs the
/// frame loop in game time and reads commands from standard input:
/// click PATH, drag FROM TO, key NAME, wait SECONDS, show, quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        EngineHost.CreatePlaceholder("Scene").AddComponent<CTProjectEntry>();
        // Start is sent only inside EngineHost.Frame, so without this frame the first command
        // would reach a scene whose managers are not yet initialised.
        EngineHost.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // Run returns false only for quit. Both quit and end of input fall through to Quit, so
            // the game saves either way.
            if (!Run(words))
            {
                break;
            }
        }
        EngineHost.Quit();
    }

    static bool Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                Notify(words, 1, "OnClick", null);
                break;
            case "drag":
                // FROM is checked first; when it is missing, TO is never looked up and no OnDrop
                // is sent. The dragged object travels as the message argument.
                GameObject dragged = Find(words, 1);
                if (dragged != null)
                {
                    Notify(words, 2, "OnDrop", dragged);
                }
                break;
            case "key":
                KeyCode key;
                // Letter case is ignored when matching the name to a KeyCode member. PressKey only
                // queues the key, and the Frame that follows is the one frame in which it counts
                // as pressed.
                if (words.Length > 1 && Enum.TryParse(words[1], true, out key))
                {
                    EngineHost.PressKey(key);
                    EngineHost.Frame();
                }
                else
                {
                    Console.WriteLine("unknown key");
                }
                break;
            case "wait":
                float seconds;
                // The invariant culture lets "1.5" parse in every locale. Run rounds to whole 1/30
                // s frames, so wait 1.5 runs 45 frames and wait 0.01 runs none.
                if (words.Length > 1 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                {
                    EngineHost.Run(seconds);
                }
                else
                {
                    Console.WriteLine("usage: wait SECONDS");
                }
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: click PATH, drag FROM TO, key NAME, wait SECONDS, show, quit");
                break;
        }
        return true;
    }

    static GameObject Find(string[] words, int index)
    {
        GameObject go = words.Length > index ? EngineHost.FindPath(words[index]) : null;
        if (go == null)
        {
            Console.WriteLine("no object " + (words.Length > index ? words[index] : ""));
        }
        return go;
    }

    static void Notify(string[] words, int index, string message, object arg)
    {
        GameObject go = Find(words, index);
        if (go != null)
        {
            UICamera.Notify(go, message, arg);
            EngineHost.Frame();
        }
    }

    /// <summary>
    /// Prints every active object that shows something or takes a click: its path, its label text
    /// and its sprite name.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("== t=" + Time.time.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "s");
        foreach (GameObject root in EngineHost.Roots())
        {
            Print(root.transform);
        }
        Console.WriteLine("==");
    }

    static T First<T>(GameObject go) where T : Component
    {
        T[] found = go.GetComponents<T>();
        return found.Length > 0 ? found[0] : null;
    }

    static void Print(Transform t)
    {
        // Returning here skips the whole subtree, so the children of an inactive object are not
        // printed even when they are active themselves.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        // GetComponents, not GetComponent: inside a placeholder GetComponent adds what is missing.
        UILabel label = First<UILabel>(t.gameObject);
        UISprite sprite = First<UISprite>(t.gameObject);
        bool clickable = First<UIEventListener>(t.gameObject) != null;
        // An object is printed only when it has a label, a sprite or a listener, for example
        // Root/Panel/Button "Buy" [icon] (click). Other objects print nothing, but their children
        // are still visited.
        if (label != null || sprite != null || clickable)
        {
            string text = EngineHost.PathOf(t.gameObject);
            if (label != null)
            {
                // Escaping newlines keeps each object on one output line, and a null text prints
                // as empty quotes.
                text += " \"" + (label.text ?? "").Replace("\n", "\\n") + "\"";
            }
            if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
            {
                text += " [" + sprite.spriteName + "]";
            }
            if (clickable)
            {
                text += " (click)";
            }
            Console.WriteLine(text);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i));
        }
    }
}
