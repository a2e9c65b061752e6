/*
 * Moves a UISlider toward a target at a constant rate, so the target is reached in duration
 * seconds. It shows only the fractional part, so values above 1 wrap. Without isTween, setEndValue
 * jumps straight to the target and onFinish is not called.
 */
using UnityEngine;

public class UITweenSlider : MonoBehaviour
{
    public delegate void OnFinish();

    public OnFinish onFinish;
    public float duration = 0.5f;

    private UISlider slider;
    private float deltaValue;
    private float currentValue;
    private float endValue;
    private bool isFinish;
    public bool isTween = false;
    private bool showMax = false;

    private void Awake()
    {
        slider = GetComponent<UISlider>();
    }

    void Update()
    {
        if (isFinish)
        {
            return;
        }
        currentValue = deltaValue >= 0 ? Mathf.Min(currentValue + Time.deltaTime * deltaValue, endValue) : Mathf.Max(currentValue + Time.deltaTime * deltaValue, endValue);
        if ((deltaValue >= 0 && currentValue >= endValue) || (deltaValue < 0 && currentValue <= endValue))
        {
            isFinish = true;
            if (isTween && onFinish != null)
            {
                onFinish();
            }
        }
        // A value of 2.3 shows 0.3. A whole non-zero value such as 2.0 shows 1 when showMax is
        // set, and 0 otherwise.
        var val = currentValue - Mathf.Floor(currentValue);
        val = Mathf.Abs(currentValue) > 0 && val < 0.01 ? (showMax ? 1f : 0) : val; 
        slider.value = val;
    }

    public void setEndValue(float endValue)
    {
        setEndValue(endValue, false);
    }

    public void setEndValue(float endValue, bool showMax)
    {
        this.endValue = endValue;
        this.showMax = showMax;
        isFinish = false;
        currentValue = isTween ? currentValue : endValue;
        // A duration of 0 or less makes the step huge, and the clamp in Update lands on endValue
        // within one frame.
        deltaValue = duration <= 0 ? float.MaxValue : (endValue - currentValue) / duration;
    }
}
