// Stand-in for NGUI's UIAnchor: keeps its object at its anchored place, shifted by pixelOffset.
// With no screen layout to follow, the place is where the object was put; the offset is applied at
// the first Update (after the Awakes that adjust it) and the anchor then stops, as a run-once
// anchor does.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Vector2 pixelOffset = Vector2.zero;

    void Update()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x + pixelOffset.x, pos.y + pixelOffset.y, pos.z);
        enabled = false;
    }
}
