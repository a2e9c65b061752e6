/*
 * Counts a label's number toward a target at a constant rate and formats it with strFormat.
 * setEndValue sets the target and a rate that covers the gap in duration seconds. Update advances
 * the value each frame, clamps it at the target and marks the count finished. When isTween is
 * false the number jumps straight to the end, and onFinish is not called. A UILabel on the same
 * object is optional.
 */
using UnityEngine;

// 数字滚动动态控制
public class TweenNumber : MonoBehaviour
{
    public OnFinish onFinish;

    private UILabel lab;
    public float duration = 0.5f;           // 滚动的速度
    public bool isTween;
    public string strFormat = "{0}";

    private float deltaValue;               // 变化的值 = (endValue - currentValue) / duration
    private float currentValue;             // 当前值
    private float endValue;
    private bool isFinish;                  // 是否结束

    public delegate void OnFinish();

    void Awake()
    {
        lab = GetComponent<UILabel>();
    }

    void Update()
    {
        if(isFinish) {
            return;
        }

        // Clamping at endValue stops a long frame from counting past the target.
        currentValue = deltaValue >= 0 ? Mathf.Min(currentValue + Time.deltaTime * deltaValue, endValue) : Mathf.Max(currentValue + Time.deltaTime * deltaValue, endValue);
        if((deltaValue >= 0 && currentValue >= endValue) || (deltaValue < 0 && currentValue <= endValue)) {
            isFinish = true;
            // 达到预期
            if (isTween && onFinish != null) {
                onFinish.Invoke();
            }
        }
        if(lab != null) {
            // The integer cast truncates toward zero. For example, 4.9 shows 4 and -4.9 shows -4.
            lab.text = string.Format(strFormat, (int)currentValue);
        }
    }


    /// <summary>
    /// 设置无滚动值
    /// </summary>
    /// <param name="value"></param>
    public void setValue(int value) {
        currentValue = value;
        if (lab != null) {
            lab.text = string.Format(strFormat, value);
        }
    }
    /// <summary>
    /// 设置变化的最终值
    ///  </summary>
    /// <param name="endValue">最终值</param>
    public void setEndValue(int endValue) {
        // 重新设置endValue和startValue
        this.endValue = endValue;
        isFinish = false;
        // With isTween the count continues from the displayed value; otherwise the value jumps to
        // the end.
        this.currentValue = isTween ? currentValue : endValue;
        // For example, going from 100 to 600 over 0.5 s gives 1000 per second. A duration of zero
        // or less reaches the target on the next Update.
        deltaValue =  duration <= 0 ? float.MaxValue : (endValue - currentValue) / duration;
    }
}
