// Stand-in for NGUI's UISpriteAnimation; NGUI itself is absent. Its frames are atlas sprites; the project
// has no atlas and nothing reads the play state, so playing changes nothing here.
using UnityEngine;

/// <summary>Flip-book animation of a UISprite on the same object.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    public void Play() { }

    /// <summary>Back to the first frame.</summary>
    public void ResetToBeginning() { }
}
