/*
 * Records the panel's clip offset and local position on Awake. reset restores both, returning the
 * scroll view to where it started. resetPosition uses UIScrollView's own reset instead. UIPanel
 * and UIScrollView must be on the same object.
 */
using UnityEngine;

public class ScrollViewReset : MonoBehaviour
{
    private UIPanel uiPanel;
    private UIScrollView scrollView;
    private Vector2 offset = new Vector2(0, 0);

    private Vector3 position = new Vector3(0, 0, 0);
    private bool isInit;

    void Awake()
    {
        init();
    }

    private void init() {
        if (isInit) {
            return;
        }
        isInit = true;
        uiPanel = this.GetComponent<UIPanel>();
        scrollView = this.GetComponent<UIScrollView>();
        offset = uiPanel.clipOffset;
        // 默认设置为初始值
        position = uiPanel.cachedTransform.localPosition;
    }

    /// <summary>
    /// 设置初始值
    /// </summary>
    public void reset()
    {
        // Both values have to be restored together, because a scroll moves the transform and
        // shifts the clip offset in opposite directions.
        uiPanel.clipOffset = offset;
        uiPanel.transform.localPosition = position;
    }

    public void resetPosition()
    {
        scrollView.ResetPosition();
    }
}
