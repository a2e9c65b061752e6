// Stand-in for the geometry NGUI's layouts share (NGUIMath in NGUI): points between a transform and
// world space, and the rectangle that the active widgets under an object cover.
using UnityEngine;

internal static class NGUIMath
{
    /// <summary>
    /// Local point to world space through the parent chain's scale and position (UI objects are
    /// not rotated in the layouts that use this).
    /// </summary>
    public static Vector3 TransformPoint(Transform t, Vector3 p)
    {
        for (; t != null; t = t.parent)
        {
            Vector3 s = t.localScale;
            Vector3 lp = t.localPosition;
            p = new Vector3(p.x * s.x + lp.x, p.y * s.y + lp.y, p.z * s.z + lp.z);
        }
        return p;
    }

    /// <summary>
    /// The rectangle covered by the active widgets under content (content's own widget included),
    /// in relativeTo's space. Returns false when there is no widget.
    /// </summary>
    public static bool CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, out Vector2 min, out Vector2 max)
    {
        min = new Vector2(float.MaxValue, float.MaxValue);
        max = new Vector2(float.MinValue, float.MinValue);
        bool any = false;
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(false))
        {
            if (!w.enabled) continue;
            Vector2 wMin, wMax;
            w.GetLocalRect(out wMin, out wMax);
            Vector3 c = relativeTo.InverseTransformPoint(w.transform.position);
            min = new Vector2(Mathf.Min(min.x, c.x + wMin.x), Mathf.Min(min.y, c.y + wMin.y));
            max = new Vector2(Mathf.Max(max.x, c.x + wMax.x), Mathf.Max(max.y, c.y + wMax.y));
            any = true;
        }
        if (!any)
        {
            min = new Vector2(0f, 0f);
            max = new Vector2(0f, 0f);
        }
        return any;
    }
}
