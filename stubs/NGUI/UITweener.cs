// Stand-in for NGUI's tweeners (UITweener, TweenScale, TweenPosition, TweenAlpha); NGUI itself is absent.
// They run as NGUI's do: each frame the factor moves by deltaTime/duration, the value
// is applied, and at the end the tweener disables itself and calls its onFinished delegates.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the NGUI tweeners: plays its value once from 'from' to 'to' (forward) or back (reverse).
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    /// <summary>The tweener whose onFinished delegates are running.</summary>
    public static UITweener current;

    public float duration = 1f;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private bool mStarted = false;
    private float mDuration = 0f;
    private float mAmountPerDelta = 1000f;
    private float mFactor = 0f;

    /// <summary>Factor change per second, signed by the direction.</summary>
    public float amountPerDelta
    {
        get
        {
            if (duration == 0f) return 1000f;
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(1f / duration) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    protected virtual void Start() { DoUpdate(); }

    protected virtual void Update() { DoUpdate(); }

    protected virtual void OnDisable() { mStarted = false; }

    private void DoUpdate()
    {
        float delta = Time.deltaTime;

        if (!mStarted)
        {
            delta = 0f;
            mStarted = true;
        }

        mFactor += (duration == 0f) ? 1f : amountPerDelta * delta;

        if (duration == 0f || mFactor > 1f || mFactor < 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;

            if (current != this)
            {
                UITweener before = current;
                current = this;
                // Delegates added while they run go to a fresh list; the old ones are put back after it.
                List<EventDelegate> temp = onFinished;
                onFinished = new List<EventDelegate>();
                EventDelegate.Execute(temp);
                foreach (EventDelegate ed in temp)
                {
                    if (ed != null) EventDelegate.Add(onFinished, ed);
                }
                current = before;
            }
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    /// <summary>Applies the value at this factor (0 = from, 1 = to).</summary>
    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp01(factor), isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void PlayReverse() { Play(false); }

    /// <summary>Sets the direction and enables the tweener so it runs from its current factor.</summary>
    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
        DoUpdate();
    }

    /// <summary>Puts the factor back at the start of the current direction and applies it.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = (amountPerDelta < 0f) ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
}

/// <summary>Tweens transform.localScale.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = from * (1f - factor) + to * factor; }
}

/// <summary>Tweens transform.localPosition, or transform.position when worldSpace.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace = false;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        Vector3 value = from * (1f - factor) + to * factor;
        if (worldSpace) transform.position = value;
        else transform.localPosition = value;
    }
}

/// <summary>Tweens the alpha of the widget or panel on the object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // GetComponents, not GetComponent: a placeholder would add the missing (abstract) UIRect.
        UIRect[] rects = GetComponents<UIRect>();
        if (rects.Length > 0) rects[0].alpha = Mathf.Lerp(from, to, factor);
    }
}
