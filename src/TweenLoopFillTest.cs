using UnityEngine;

/// <summary>
/// Drives a `TweenLoopFill` from on-screen buttons. Each button changes `current` and passes it to
/// `setEndValue`. The first four buttons turn tweening on. "add 0.6" and "sub 0.6" shift the value
/// by 0.6, so two adds give 1.2. The other buttons set it to 4 or 5, and the last one turns
/// tweening off.
/// </summary>
public class TweenLoopFillTest : MonoBehaviour
{
    public TweenLoopFill tweenLoopFill;

    private float current;

    private void Awake()
    {
        if(!tweenLoopFill)
        {
            tweenLoopFill = GetComponent<TweenLoopFill>();
        }
    }

    private void OnGUI() {
        if (GUI.Button(new Rect(100, 100, 100, 50), "add 0.6"))
        {
            current += 0.6f;
            tweenLoopFill.isTween = true;
            tweenLoopFill.setEndValue(current);
        }
        
        if (GUI.Button(new Rect(200, 100, 100, 50), "sub 0.6"))
        {
            current -= 0.6f;
            tweenLoopFill.isTween = true;
            tweenLoopFill.setEndValue(current);
        }
        
        if (GUI.Button(new Rect(300, 100, 100, 50), "4"))
        {
            current = 4;
            tweenLoopFill.isTween = true;
            tweenLoopFill.setEndValue(current);
        }
        
        if (GUI.Button(new Rect(400, 100, 100, 50), " max 5"))
        {
            current = 5;
            tweenLoopFill.isTween = true;
            // The extra `true` argument is the only difference from the "4" button besides the
            // value.
            tweenLoopFill.setEndValue(current, true);
        }
        
        if (GUI.Button(new Rect(500, 100, 100, 50), "直接 5"))
        {
            current = 5;
            // Same call as "max 5", but with tweening off beforehand.
            tweenLoopFill.isTween = false;
            tweenLoopFill.setEndValue(current, true);
        }
    }
}
