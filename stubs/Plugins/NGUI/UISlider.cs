// Stand-in for NGUI's UISlider: a progress bar the player drags. A drag moves the value by the
// drag's horizontal distance over the widget's width, and onDragFinished runs when the drag ends.
using UnityEngine;

public class UISlider : UIProgressBar
{
    void OnDrag(Vector2 delta)
    {
        UIWidget widget = GetComponent<UIWidget>();
        float size = widget != null ? widget.width : 100f;
        value = mValue + delta.x / size;
    }

    void OnDragEnd()
    {
        if (onDragFinished != null) onDragFinished();
    }
}
