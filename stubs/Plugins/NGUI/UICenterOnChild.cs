// Stand-in for NGUI's UICenterOnChild: on a scroll view's grid, CenterOn springs the scroll view so
// the given child sits in the middle of the clip.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    private const float SpringStrength = 8f;

    public void CenterOn(Transform target)
    {
        UIScrollView scrollView = GetComponentInParent<UIScrollView>();
        if (scrollView == null || target == null) return;
        UIPanel panel = scrollView.panel;
        Transform panelTrans = panel.cachedTransform;

        Vector2 vMin, vMax;
        panel.GetViewRect(out vMin, out vMax);
        Vector3 local = panelTrans.InverseTransformPoint(target.position);
        float dx = scrollView.movement == UIScrollView.Movement.Vertical ? 0f : local.x - (vMin.x + vMax.x) * 0.5f;
        float dy = scrollView.movement == UIScrollView.Movement.Horizontal ? 0f : local.y - (vMin.y + vMax.y) * 0.5f;

        Vector3 pos = panelTrans.localPosition;
        SpringPanel.Begin(panel.gameObject, new Vector3(pos.x - dx, pos.y - dy, pos.z), SpringStrength);
    }
}
