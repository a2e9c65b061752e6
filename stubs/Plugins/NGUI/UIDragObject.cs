// Stand-in for NGUI's UIDragObject: moves its object by the drags it receives (OnDrag(delta), in UI
// pixels).
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
    void OnDrag(Vector2 delta)
    {
        if (!enabled) return;
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x + delta.x, pos.y + delta.y, pos.z);
    }
}
