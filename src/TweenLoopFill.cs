/*
 * Moves a value toward a target at a constant speed and shows only its fractional part on any
 * attached UISlider, UISprite fill or UIProgressBar. This lets a bar fill up repeatedly, once per
 * whole unit. setEndValue sets the target and a rate that covers the gap in duration seconds.
 * Update steps toward the target each frame, clamps at it, and marks the tween finished. When
 * isTween is false the value jumps straight to the end, and onFinish is not called.
 */
using UnityEngine;

// 均速双向填充，无缓动
public class TweenLoopFill : MonoBehaviour
{
    public OnFinish onFinish;

    private UISlider slider;
    private UISprite sprite;
    private UIProgressBar progressBar;
    public float duration = 0.5f;           // 滑动的速度
    public bool isTween;

    private float deltaValue;               // 变化的值 = (endValue - currentValue) / duration
    private float currentValue;             // 当前值
    private float endValue;
    private bool isFinish;                  // 是否结束
    private bool showMax;                   // 当出现0.xxxx，是否显示1（0）

    public delegate void OnFinish();

    void Awake()
    {
        slider = GetComponent<UISlider>();
        sprite = GetComponent<UISprite>();
        progressBar = GetComponent<UIProgressBar>();
    }

    void Update()
    {
        if(isFinish) {
            return;
        }

        // Clamping at endValue stops a large frame time from overshooting the target.
        currentValue = deltaValue >= 0 ? Mathf.Min(currentValue + Time.deltaTime * deltaValue, endValue) : Mathf.Max(currentValue + Time.deltaTime * deltaValue, endValue);
        if((deltaValue >= 0 && currentValue >= endValue) || (deltaValue < 0 && currentValue <= endValue)) {
            isFinish = true;
            // 达到预期
            if (isTween && onFinish != null) {
                onFinish();
            }
        }

        // 数值归一化
        float endDecimals = currentValue - Mathf.Floor(currentValue);
        // Whole numbers other than zero show as full or empty, depending on showMax. For example,
        // 2.0 shows 1 with showMax and 0 without it, 1.3 shows 0.3, and -0.3 shows 0.7.
        endDecimals = Mathf.Abs(currentValue) > 0 && endDecimals < 0.0001 ? showMax ? 1 : 0 : endDecimals;
        if (slider != null)
        {
            slider.value = endDecimals;
        }
        if(sprite != null) {
            sprite.fillAmount = endDecimals;
        }
        if(progressBar != null) {
            progressBar.value = endDecimals;
        }
    }

    /// <summary>
    /// The raw value goes to the widgets without the fractional mapping, and the rate and target
    /// stay unchanged.
    /// </summary>
    public void setValue(float value) {
        currentValue = value;
        if (slider != null)
        {
            slider.value = value;
        }
        if(sprite != null) {
            sprite.fillAmount = value;
        }
        if(progressBar != null) {
            progressBar.value = value;
        }
    }
    /// <summary>
    /// 设置变化的最终值
    /// </summary>
    /// <param name="endValue">最终值</param>
    public void setEndValue(float endValue) {
        setEndValue(endValue, false);
    }
    /// <summary>
    /// 设置变化的最终值
    /// </summary>
    /// <param name="endValue">最终值</param>
    /// <param name="showMax">是否对0.xxxx显示1</param>
    public void setEndValue(float endValue, bool showMax) {
        // 重新设置endValue和startValue
        this.endValue = endValue;
        this.showMax = showMax;
        isFinish = false;
        // With isTween the tween starts from the current value; otherwise the value jumps to the
        // end.
        this.currentValue = isTween ? currentValue : endValue;
        // For example, going from 0 to 2.5 over 0.5 s gives a rate of 5 per second. A duration of
        // zero or less uses float.MaxValue, so the next Update reaches the target at once.
        deltaValue = duration <= 0 ? float.MaxValue : (endValue - currentValue) / duration;
    }
}
