// Stand-in for NGUI's UISpriteAnimation; NGUI itself is absent. Its frames are the atlas sprites whose
// names start with namePrefix; the project has no atlas, so it keeps only its play state.
using UnityEngine;

/// <summary>Flip-book animation of a UISprite on the same object.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = "";
    public bool loop = true;

    private bool mActive = true;

    public bool isPlaying { get { return enabled && mActive; } }

    public void Play() { mActive = true; }

    public void Pause() { mActive = false; }

    /// <summary>Back to the first frame, playing.</summary>
    public void ResetToBeginning() { mActive = true; }
}
