// Stand-in for the Unity engine: attributes, enums, colliders, renderers, audio, textures and the other
// small engine types the game names.
using System;

namespace UnityEngine
{
    /// <summary>A private field Unity serializes (Instantiate copies it).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
    }

    public enum SystemLanguage
    {
        Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23,
        ChineseSimplified = 40, ChineseTraditional = 41,
    }

    public enum KeyCode
    {
        Escape = 27, B = 98, C = 99, M = 109, N = 110, V = 118,
    }

    /// <summary>A collider; NGUI takes no click on an object whose collider is disabled.</summary>
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class BoxCollider : Collider { }

    public class MeshRenderer : Component
    {
        [SerializeField] int m_SortingOrder;

        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing audible: Play makes isPlaying true until Stop.</summary>
    public class AudioSource : Component
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop;
        [SerializeField] bool m_Mute;
        bool playing;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }

        public bool loop { get { return m_Loop; } set { m_Loop = value; } }

        public bool mute { get { return m_Mute; } set { m_Mute = value; } }

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }

        public void Stop() { playing = false; }
    }

    [Serializable]
    public class AnimationCurve { }

    /// <summary>An image; nothing is drawn, so its pixels are not kept.</summary>
    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public static class ImageConversion
    {
        /// <summary>The image is not decoded (nothing is drawn); false for null or empty data.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            return data != null && data.Length > 0;
        }
    }
}
