// Stand-in for NGUI's UIRect: the base of widgets and panels, with its cached transform and the
// left/right anchor points (their pixel offsets are kept; nothing is laid out against a target).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>
    /// One side's anchor; absolute is the offset in pixels from the anchored side.
    /// </summary>
    [System.Serializable]
    public class AnchorPoint
    {
        public int absolute;
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();

    public Transform cachedTransform
    {
        get { return transform; }
    }
}
