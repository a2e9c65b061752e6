/*
 * Subscribes to this object's `LongPress` events. It counts and logs long-press callbacks for at
 * most three in total, because `remainCount` is never restored. At each end of a press it logs the
 * count and sets it to 1.
 */
using UnityEngine;

public class LongPressTest : MonoBehaviour {
    private int count;
    private int remainCount = 3;
    
    private void Awake() {
        LongPress longPress = GetComponent<LongPress>();
        longPress.onLongPress += onLongPress;
        longPress.onEndPress += onEndPress;
    }

    private void onLongPress() {
        if (remainCount <= 0) {
            return;
        }
        count++;
        Debug.LogError("Long Press : " + count);
        remainCount--;
    }

    private void onEndPress() {
        Debug.LogError("End Press : " + count);
        count = 1;
    }
}
