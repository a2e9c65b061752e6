/*
 * Snaps a dragged scroll view to slots spaced scrollDistance apart. After a drag, or whenever it
 * is idle with the spring stopped, it derives a slot index from the panel's local position. A move
 * of at least scrollRange of a slot past a boundary counts as the next slot. It then springs the
 * panel to that slot's position and reports a changed index. A SpringPanel must already be on the
 * object, since init only looks it up.
 */
using UnityEngine;
using System;

/// <summary>
/// 改变滑动的结束位置（使用spring方式移动，表现一定的柔性效果）
/// </summary>
public class ScrollToNext : MonoBehaviour
{
    public SwitchCallBack switchCallBack;   // 切换回调
    public float scrollRange = 1f / 3;      // 移动的位移比
    public float scrollDistance;            // 移动的间隔位置
    public int currentIndex;
    public int minIndex;
    public int maxIndex;

    private UIScrollView scrollView;
    private SpringPanel spring;
    private float startPos;
    private bool isBeginDrag;
    private bool isInit;

    public delegate void SwitchCallBack(int currentIndex);

    private void init()
    {
        if(isInit) {
            return;
        }
        isInit = true;
        scrollView = this.GetComponent<UIScrollView>();
        spring = this.GetComponent<SpringPanel>();
        scrollView.onDragStarted += OnDragStarted;
        scrollView.onDragFinished += OnDragFinished;
    }

    void Awake()
    {
        init();
    }

    void Update()
    {
        // Checking every idle frame also catches moves that did not come from a drag, such as
        // momentum or external position changes.
        if (!isBeginDrag && !spring.enabled)
        {
            updateIndex();
        }
    }

    /// <summary>
    /// 开始拖动
    /// </summary>
    private void OnDragStarted()
    {
        isBeginDrag = true;
        // Stops any running snap so that it does not fight the user's drag.
        spring.enabled = false;
    }

    /// <summary>
    /// 结束拖动
    /// </summary>
    private void OnDragFinished()
    {
        if (!isBeginDrag) return;

        isBeginDrag = false;
        updateIndex();
    }

    /// <summary>
    /// 初始化索引
    /// </summary>
    /// <param name="index">索引</param>
    public void setIndex(int index)
    {
        currentIndex = index;

        // The panel springs to the slot position even when the index is unchanged.
        spring.target = getCurrentPosition();
        spring.enabled = true;
    }

    /// <summary>
    /// 更新索引
    /// </summary>
    private void updateIndex()
    {
        int newIndex = getIndex();
        // The index is updated before the callback runs, so the callback sees the new value.
        if (newIndex != currentIndex)
        {
            currentIndex = newIndex;

            spring.target = getCurrentPosition();
            spring.enabled = true;
            
            if (switchCallBack != null)
            {
                switchCallBack(currentIndex);
            }
        }
        else if (spring.target != this.transform.localPosition)       // 如果单靠 scrollView.DisableSpring(); 似乎弹回效果并不好
        {
            // Same slot but off target: restarting the spring pulls the panel back into place.
            spring.enabled = true;
        }
    }

    /// <summary>
    /// 计算索引
    /// </summary>
    /// <returns></returns>
    private int getIndex()
    {
        float currentPos = scrollView.movement == UIScrollView.Movement.Horizontal ? this.transform.localPosition.x : this.transform.localPosition.y;
        // The integer cast truncates toward zero, so intValue counts whole slots passed on either
        // side of zero.
        int intValue = (int)(currentPos / scrollDistance);
        float floatValue = currentPos - intValue * scrollDistance;
        // For example, with distance 300 and range 1/3 the threshold is 100. A position of -450
        // gives -1 plus a remainder of -150, which makes index -2. A position of -350 gives a
        // remainder of -50, which stays at -1.
        int tmpIndex = intValue + (Math.Abs(floatValue) >= scrollRange * scrollDistance ? Math.Sign(floatValue) : 0);

        // When minIndex and maxIndex are both 0, the index is unclamped; otherwise it is clamped
        // into the range.
        return (minIndex == 0 && maxIndex == 0) ? tmpIndex : Math.Max(minIndex, Math.Min(maxIndex, tmpIndex)); ;
    }

    /// <summary>
    /// 当前位置
    /// </summary>
    /// <returns></returns>
    private Vector3 getCurrentPosition()
    {
        Vector3 target = Vector3.zero;
        switch (scrollView.movement)
        {
            case UIScrollView.Movement.Vertical:
                // Only the scroll axis moves, and the other axes are set to 0.
                target = new Vector3(0, currentIndex * scrollDistance, 0);
                break;
            case UIScrollView.Movement.Horizontal:
                target = new Vector3(currentIndex * scrollDistance, 0, 0);
                break;
            default:
                break;
        }

        return target;
    }
}
