// Stand-in for NGUI's UIScrollView: a scroll area on a UIPanel. Drags reach it through the
// UIDragScrollView on its items; a drag moves the panel (and its clip the other way), and at the
// drag's end a SpringPanel brings the content back within the clip. onMovingTop/onMovingBottom fire
// once per drag when the drag pulls the content's top or bottom edge into view (used to load more
// rows); onDragStarted/onDragFinished bracket each drag.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;

    [System.NonSerialized] public OnDragNotification onDragStarted;
    [System.NonSerialized] public OnDragNotification onDragFinished;
    [System.NonSerialized] public OnDragNotification onMovingTop;
    [System.NonSerialized] public OnDragNotification onMovingBottom;

    private UIPanel mPanel;
    private bool mDragging;
    private bool mTopSent;
    private bool mBottomSent;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    private bool canMoveX
    {
        get { return movement != Movement.Vertical; }
    }

    private bool canMoveY
    {
        get { return movement != Movement.Horizontal; }
    }

    /// <summary>
    /// Puts the content back at its start: its top edge (vertical) or left edge (horizontal) on the
    /// clip's edge.
    /// </summary>
    public void ResetPosition()
    {
        SpringPanel.Stop(gameObject);
        Vector2 cMin, cMax, vMin, vMax;
        if (!GetBounds(out cMin, out cMax, out vMin, out vMax)) return;
        float dx = canMoveX ? vMin.x - cMin.x : 0f;
        float dy = canMoveY ? vMax.y - cMax.y : 0f;
        panel.MoveBy(new Vector3(dx, dy, 0f));
    }

    public void DragStart()
    {
        mDragging = true;
        mTopSent = false;
        mBottomSent = false;
        SpringPanel.Stop(gameObject);
        if (onDragStarted != null) onDragStarted();
    }

    /// <summary>
    /// Moves the content by delta (in UI pixels) along the allowed axes.
    /// </summary>
    public void Drag(Vector2 delta)
    {
        if (!mDragging) DragStart();
        Vector3 move = new Vector3(canMoveX ? delta.x : 0f, canMoveY ? delta.y : 0f, 0f);
        panel.MoveBy(move);

        Vector2 cMin, cMax, vMin, vMax;
        if (!canMoveY || !GetBounds(out cMin, out cMax, out vMin, out vMax)) return;
        // Dragging down shows what is above, so the top edge comes into view; dragging up shows
        // the bottom edge.
        if (move.y < 0f && cMax.y <= vMax.y && !mTopSent)
        {
            mTopSent = true;
            if (onMovingTop != null) onMovingTop();
        }
        if (move.y > 0f && cMin.y >= vMin.y && !mBottomSent)
        {
            mBottomSent = true;
            if (onMovingBottom != null) onMovingBottom();
        }
    }

    public void DragEnd()
    {
        if (!mDragging) return;
        mDragging = false;
        RestrictWithinBounds();
        if (onDragFinished != null) onDragFinished();
    }

    /// <summary>
    /// Springs the content back so it fills the clip: content smaller than the clip goes back to
    /// its start edge, larger content may not leave a gap at either end.
    /// </summary>
    private void RestrictWithinBounds()
    {
        Vector2 cMin, cMax, vMin, vMax;
        if (!GetBounds(out cMin, out cMax, out vMin, out vMax)) return;
        float dx = 0f, dy = 0f;
        if (canMoveX)
        {
            if (cMax.x - cMin.x <= vMax.x - vMin.x || cMin.x > vMin.x) dx = vMin.x - cMin.x;
            else if (cMax.x < vMax.x) dx = vMax.x - cMax.x;
        }
        if (canMoveY)
        {
            if (cMax.y - cMin.y <= vMax.y - vMin.y || cMax.y < vMax.y) dy = vMax.y - cMax.y;
            else if (cMin.y > vMin.y) dy = vMin.y - cMin.y;
        }
        if (dx != 0f || dy != 0f)
        {
            Vector3 pos = transform.localPosition;
            SpringPanel.Begin(gameObject, new Vector3(pos.x + dx, pos.y + dy, pos.z), 13f);
        }
    }

    /// <summary>
    /// Content bounds and the visible rectangle, both in the panel's space.
    /// </summary>
    private bool GetBounds(out Vector2 cMin, out Vector2 cMax, out Vector2 vMin, out Vector2 vMax)
    {
        panel.GetViewRect(out vMin, out vMax);
        return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, out cMin, out cMax);
    }
}
