/*
 * Logs the absolute offsets of this label's left and right anchors, then sets the left offset to
 * 50.
 */
using UnityEngine;

public class LabelTest : MonoBehaviour {

    private void Awake() {
        UILabel label = GetComponent<UILabel>();
        Debug.LogError("left : " + label.leftAnchor.absolute);
        Debug.LogError("right : " + label.rightAnchor.absolute);
        label.leftAnchor.absolute = 50;
    }
}
