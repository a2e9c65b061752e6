/*
 * Tracks which active child of this transform lies nearest the centre of the scroll view's panel.
 * It recomputes the nearest child every frame while a drag is in progress, and once more when the
 * drag finishes. onCenterChange fires only when the nearest child changes. scrollView must be
 * assigned before Awake, because init subscribes to its drag events there.
 */
using UnityEngine;

/// <summary>
/// 检测当前滑动位置距离中间最近的节点
/// </summary>
public class ScrollCenter : MonoBehaviour
{
    public UIScrollView scrollView;
    public CenterChangeCallBack onCenterChange;

    private bool isBeginDrag;
    private bool isInit;
    private Vector3 panelCenter;
    private GameObject currentCenter;

    public delegate void CenterChangeCallBack(GameObject go);

    private void init()
    {
        if (isInit) {
            return;
        }
        isInit = true;
        scrollView.onDragStarted += OnDragStarted;
        scrollView.onDragFinished += OnDragFinished;
    }

    void Awake() {
        init();
    }

    void Update()
    {
        if (isBeginDrag)
        {
            updateCenter();
        }
    }

    /// <summary>
    /// 开始拖动
    /// </summary>
    private void OnDragStarted()
    {
        isBeginDrag = true;
    }

    /// <summary>
    /// 结束拖动
    /// </summary>
    private void OnDragFinished()
    {
        if (!isBeginDrag) return;

        isBeginDrag = false;
        updateCenter();
    }

    /// <summary>
    /// 计算列表最近中心的节点
    /// </summary>
    private void updateCenter()
    {
        Vector3[] corners = scrollView.panel.worldCorners;
        // The midpoint of the panel's world corners 0 and 2, which are opposite corners, gives the
        // visible centre.
        panelCenter = (corners[2] + corners[0]) * 0.5f;

        GameObject minGo = null;
        // The starting bound means a child 9999 or more panel-local units from the centre is never
        // chosen.
        float minDistance = 9999;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;

            Transform trans = scrollView.panel.cachedTransform;
            // The child and the centre are compared in panel-local space, so distances use the
            // panel's own units.
            Vector3 pos = trans.InverseTransformPoint(t.position);
            Vector3 targetPos = trans.InverseTransformPoint(panelCenter);
            float dis = Vector3.Distance(pos, targetPos);
            if (dis < minDistance)
            {
                minDistance = dis;
                minGo = t.gameObject;
            }
        }

        // A tie keeps the earlier child because the comparison is strict. Repeated frames with the
        // same winner do not call back again.
        if (minGo != null && minGo != currentCenter)
        {
            currentCenter = minGo;
            if (onCenterChange != null)
            {
                onCenterChange(currentCenter);
            }
        }
    }
}
