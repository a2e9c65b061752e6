// Stand-in for NGUI's UIWrapContent: shows a long list with a few children inside a scroll view.
// The children sit itemSize apart (rightward for a horizontal scroll view, downward otherwise);
// when the scroll moves one past the edge of the span they cover, it is moved to the other end and
// onInitializeItem(go, wrapIndex, realIndex) asks for its new row. realIndex is the position
// divided by itemSize: 0, 1, 2 ... rightward, 0, -1, -2 ... downward. When minIndex and maxIndex differ a
// child is only moved to a realIndex inside that range.
using UnityEngine;
using System.Collections.Generic;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex = 0;
    public int maxIndex = 0;
    [System.NonSerialized] public OnInitializeItem onInitializeItem;

    private UIScrollView mScroll;
    private bool mHorizontal;
    private List<Transform> mChildren = new List<Transform>();

    void Start()
    {
        mScroll = GetComponentInParent<UIScrollView>();
        mHorizontal = mScroll != null && mScroll.movement == UIScrollView.Movement.Horizontal;
        SortBasedOnScrollMovement();
    }

    void Update()
    {
        WrapContent();
    }

    /// <summary>
    /// Lines the children up from the origin in sibling order and asks for every one's row.
    /// </summary>
    private void SortBasedOnScrollMovement()
    {
        mChildren.Clear();
        for (int i = 0; i < transform.childCount; ++i) mChildren.Add(transform.GetChild(i));
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i];
            float z = t.localPosition.z;
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, z) : new Vector3(0f, -i * itemSize, z);
            UpdateItem(t, i);
        }
    }

    /// <summary>
    /// Moves the children that left the covered span around the centre of the clip to its other
    /// end.
    /// </summary>
    private void WrapContent()
    {
        if (mScroll == null || mChildren.Count == 0) return;
        UIPanel panel = mScroll.panel;
        Vector2 vMin, vMax;
        panel.GetViewRect(out vMin, out vMax);
        // The clip's centre in this object's space.
        Vector3 origin = panel.cachedTransform.InverseTransformPoint(transform.position);
        float center = mHorizontal ? (vMin.x + vMax.x) * 0.5f - origin.x : (vMin.y + vMax.y) * 0.5f - origin.y;

        float extents = itemSize * mChildren.Count * 0.5f;
        float span = extents * 2f;
        bool limited = minIndex != maxIndex;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i];
            Vector3 pos = t.localPosition;
            float along = mHorizontal ? pos.x : pos.y;
            float distance = along - center;
            float moved = along;
            if (distance < -extents) moved = along + span;
            else if (distance > extents) moved = along - span;
            if (moved == along) continue;

            int realIndex = Mathf.RoundToInt(moved / itemSize);
            if (limited && (realIndex < minIndex || realIndex > maxIndex)) continue;
            t.localPosition = mHorizontal ? new Vector3(moved, pos.y, pos.z) : new Vector3(pos.x, moved, pos.z);
            UpdateItem(t, i);
        }
    }

    private void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem == null) return;
        Vector3 pos = item.localPosition;
        int realIndex = Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);
        onInitializeItem(item.gameObject, index, realIndex);
    }
}
