// Stand-in for NGUI's UIPanel: the clipping rectangle of a scroll area. baseClipRegion is the clip
// rectangle (centre x, y, width, height) in the panel's space and clipOffset shifts it; scrolling
// moves the panel's transform one way and clipOffset the other, so the clip stays put on screen
// while the content moves. sortingOrder is kept.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] private Vector4 mClipRange = new Vector4(0f, 0f, 0f, 0f);
    [SerializeField] private Vector2 mClipOffset = new Vector2(0f, 0f);
    [SerializeField] private int mSortingOrder;

    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public int sortingOrder
    {
        get { return mSortingOrder; }
        set { mSortingOrder = value; }
    }

    /// <summary>
    /// The visible rectangle in the panel's own space. A panel without a clip region shows the
    /// whole screen around its origin.
    /// </summary>
    public void GetViewRect(out Vector2 min, out Vector2 max)
    {
        float w = mClipRange.z > 0f ? mClipRange.z : Screen.width;
        float h = mClipRange.w > 0f ? mClipRange.w : Screen.height;
        float cx = mClipRange.x + mClipOffset.x;
        float cy = mClipRange.y + mClipOffset.y;
        min = new Vector2(cx - w * 0.5f, cy - h * 0.5f);
        max = new Vector2(cx + w * 0.5f, cy + h * 0.5f);
    }

    /// <summary>
    /// Corners of the visible rectangle in world space: bottom-left, top-left, top-right,
    /// bottom-right.
    /// </summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector2 min, max;
            GetViewRect(out min, out max);
            return new Vector3[]
            {
                NGUIMath.TransformPoint(transform, new Vector3(min.x, min.y, 0f)),
                NGUIMath.TransformPoint(transform, new Vector3(min.x, max.y, 0f)),
                NGUIMath.TransformPoint(transform, new Vector3(max.x, max.y, 0f)),
                NGUIMath.TransformPoint(transform, new Vector3(max.x, min.y, 0f)),
            };
        }
    }

    /// <summary>
    /// Moves the panel by offset in its parent's space and the clip the opposite way, so the
    /// content slides under a fixed window.
    /// </summary>
    public void MoveBy(Vector3 offset)
    {
        Transform t = transform;
        t.localPosition = t.localPosition + offset;
        mClipOffset = new Vector2(mClipOffset.x - offset.x, mClipOffset.y - offset.y);
    }
}
