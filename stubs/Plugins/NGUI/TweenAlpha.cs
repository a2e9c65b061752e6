// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget on its object from..to.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UIWidget mWidget;

    protected override void OnUpdate(float factor)
    {
        if (mWidget == null) mWidget = GetComponent<UIWidget>();
        if (mWidget == null) return;
        Color c = mWidget.color;
        mWidget.color = new Color(c.r, c.g, c.b, from + (to - from) * factor);
    }
}
