/*
 * Draws two buttons that call `resetPosition` and `reset` on the `ScrollViewReset` component
 * attached to the same object.
 */
using UnityEngine;

public class ScrollViewTest : MonoBehaviour {
    private ScrollViewReset scrollViewReset;

    private void Awake() {
        scrollViewReset = GetComponent<ScrollViewReset>();
    }

    private void OnGUI() {
        if (GUI.Button(new Rect(100, 100, 100, 50), "resetPosition")) {
            scrollViewReset.resetPosition();
        }

        if (GUI.Button(new Rect(100, 200, 100, 50), "reset")) {
            scrollViewReset.reset();
        }
    }
}
