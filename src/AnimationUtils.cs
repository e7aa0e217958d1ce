/*
 * Shares two inspector-set open and close curves through a static instance set in Awake.
 */
using UnityEngine;

public class AnimationUtils : MonoBehaviour
{
    public static AnimationUtils inst;

    public AnimationCurve animOpen;
    public AnimationCurve animClose;

    void Awake()
    {
        inst = this;
    }
}
