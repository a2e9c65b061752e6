/*
 * Moves a scroll view by fixed steps through a SpringPanel, creating the SpringPanel if it is
 * missing. updateBounds counts the active children under gridParent to set the travel range.
 * switchMin and switchAdd step the panel's local position by one scrollDistance, down or up,
 * clamped to that range. Vertical movement steps along y, and horizontal along x. Call
 * updateBounds again after showing or hiding children.
 */
using UnityEngine;
using System;

/// <summary>
/// 对单页list中无法左右切换的列表，进行模拟左右切换，可控制切换的距离
/// </summary>
public class ScrollSwitch : MonoBehaviour {

    /// <summary>
    /// 设置容器
    /// </summary>
    public Transform gridParent;
    /// <summary>
    /// 切换的距离
    /// </summary>
    public float scrollDistance = 210;

    // 切换引用组件
    private UIScrollView scrollView;
    /// <summary>
    /// The spring animates the panel toward each computed target once enabled.
    /// </summary>
    private SpringPanel spring;

    // 边界
    private float minBound;
    private float maxBound;

    // 标识
    private bool isInit;
	
    /// <summary>
    /// 初始化
    /// </summary>
    private void init()
    {
        if(isInit) {
            return;
        }
        isInit = true;
        scrollView = this.GetComponent<UIScrollView>();
        spring = this.GetComponent<SpringPanel>();
        if (spring == null)
        {
            spring = this.gameObject.AddComponent<SpringPanel>();
        }
        // Bounds are computed once here, from the children active at Awake time.
        updateBounds();
    }

    void Awake()
    {
        init();
    }

    /// <summary>
    /// 更新左右边界
    /// </summary>
    public void updateBounds()
    {
        int visibleCount = 0;
        if(gridParent != null) {
            foreach(Transform tran in gridParent) {
                if(tran.gameObject.activeSelf) {
                    visibleCount++;
                }
            }
        }
        // The range is half the total step length. For example, 6 active children with a distance
        // of 210 give a range from -630 to 0.
        minBound = -visibleCount * scrollDistance / 2;
        maxBound = 0;
    }

    /// <summary>
    /// 切换到左
    /// </summary>
    public void switchMin()
    {
        onSwitch(-1);
    }

    /// <summary>
    /// 切换到右
    /// </summary>
    public void switchAdd()
    {
        onSwitch(1);
    }

    /// <summary>
    /// 切换
    /// </summary>
    /// <param name="direction"></param>
    private void onSwitch(int direction)
    {
        spring.target = getCurrentPosition(direction);
        spring.enabled = true;
    }

    /// <summary>
    /// 根据移动的方向计算出判断的位置
    /// </summary>
    /// <param name="direction"></param>
    /// <returns></returns>
    private Vector3 getCurrentPosition(int direction)
    {
        float currentPos = scrollView.movement == UIScrollView.Movement.Vertical ? this.transform.localPosition.y : this.transform.localPosition.x;
        // Clamped into the bounds. For example, at x = -500 with bounds of -630 and 0, switchMin
        // computes -710 and returns -630.
        float targetPos = Math.Max(minBound, Math.Min(maxBound, currentPos + direction * scrollDistance));
        Vector3 vec = Vector3.zero;
        switch (scrollView.movement)
        {
            case UIScrollView.Movement.Vertical:
                vec = new Vector3(this.transform.localPosition.x, targetPos, this.transform.localPosition.z);
                break;
            case UIScrollView.Movement.Horizontal:
                vec = new Vector3(targetPos, this.transform.localPosition.y, this.transform.localPosition.z);
                break;
            default:
                break;
        }
        return vec;
    }
}
