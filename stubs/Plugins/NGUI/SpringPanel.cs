// Stand-in for NGUI's SpringPanel: while enabled it eases its panel's local position toward target
// in game time (moving the clip the other way, as a scroll does) and switches itself off on
// arrival.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    private UIPanel mPanel;

    void Update()
    {
        if (mPanel == null) mPanel = GetComponent<UIPanel>();
        Vector3 before = transform.localPosition;
        // Closes the same fraction of the remaining distance each second, whatever the frame rate.
        float t = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
        Vector3 after = Vector3.Lerp(before, target, t);
        if (Vector3.Distance(after, target) < 0.1f)
        {
            after = target;
            enabled = false;
        }
        Vector3 offset = after - before;
        if (mPanel != null) mPanel.MoveBy(offset);
        else transform.localPosition = after;
    }

    /// <summary>
    /// Starts (or retargets) the spring on go, adding it when missing.
    /// </summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    public static void Stop(GameObject go)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }
}
