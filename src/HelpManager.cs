using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The help hints on the main window; PlayTween plays all their tweens from the start.
/// </summary>
public class HelpManager : MonoBehaviour
{
    public void PlayTween()
    {
        new List<UITweener>(GetComponentsInChildren<UITweener>(true)).PlayTweens();
    }
}
