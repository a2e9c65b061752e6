// Stand-in for NGUI's UITweener: the base of the tweens. While enabled it moves a factor from 0 to 1
// (forward) or 1 to 0 (reverse) over `duration` seconds of game time, after waiting `delay`
// seconds from its (re)start, and applies from..to at that factor. Once: at the end it switches
// itself off and runs onFinished; Loop starts over; PingPong turns around.
using UnityEngine;
using System.Collections.Generic;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    // Callbacks are added at run time; a clone starts with none of them.
    [System.NonSerialized] public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor = 0f;
    private int mDirection = 1;
    private bool mStarted = false;
    private float mWait = 0f;

    void Update()
    {
        float delta = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mWait = delay;
        }
        if (mWait > 0f)
        {
            mWait -= delta;
            if (mWait > 0f) return;
            // Only the part of the frame after the delay counts.
            delta = -mWait;
            mWait = 0f;
        }

        mFactor += duration > 0f ? mDirection * delta / duration : mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor);
            else if (mFactor < 0f) mFactor += (float)System.Math.Ceiling(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - 1f);
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (duration <= 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            OnUpdate(mFactor);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else
        {
            OnUpdate(mFactor);
        }
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    private void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
    }

    /// <summary>
    /// Back to the start of the current direction (from for forward, to for reverse), applied at
    /// once; the delay counts again from the next play.
    /// </summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0 ? 1f : 0f;
        OnUpdate(mFactor);
    }

    /// <summary>
    /// Applies the tween at factor (0 = from, 1 = to).
    /// </summary>
    protected abstract void OnUpdate(float factor);
}
