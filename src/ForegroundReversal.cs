/*
 * Ping-pongs a TweenPosition and mirrors the object. Each finished run alternates between turning
 * 180 degrees around Y and playing in reverse, and turning back and playing forward.
 */
using UnityEngine;

public class ForegroundReversal : MonoBehaviour
{
    private TweenPosition tweenPosition;
    /// <summary>
    /// A value of 0 means the forward run just finished; any other value means the reverse run did.
    /// </summary>
    private int direction;
    private float duration;
    private float mStartTime;

    private void Awake()
    {
        tweenPosition = GetComponent<TweenPosition>();
        EventDelegate.Add(tweenPosition.onFinished, onTweenFinish);
    }

    private void onTweenFinish()
    {
        if (direction == 0)
        {
            transform.localEulerAngles = new Vector3(0, 180, 0);
            tweenPosition.PlayReverse();
            direction += 1;
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 0, 0);
            tweenPosition.PlayForward();
            tweenPosition.enabled = true;
            direction = 0;
        }
    }
}
