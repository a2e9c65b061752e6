// Stand-in for NGUI's UIDragScrollView: put on a scroll view's items, it hands the drag messages it
// receives (OnDragStart, OnDrag(delta), OnDragEnd) to the scroll view above it. Switched off, it
// ignores them, so the item can be dragged on its own.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    private UIScrollView mScrollView;

    private UIScrollView target
    {
        get
        {
            if (mScrollView == null) mScrollView = GetComponentInParent<UIScrollView>();
            return mScrollView;
        }
    }

    void OnDragStart()
    {
        if (enabled && target != null) target.DragStart();
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && target != null) target.Drag(delta);
    }

    void OnDragEnd()
    {
        if (enabled && target != null) target.DragEnd();
    }
}
