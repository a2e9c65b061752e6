/*
 * Turns holding a press into repeated callbacks. While the object is held, Update adds frame time
 * and fires onLongPress every 0.5 seconds. Release fires onEndPress and resets the timer.
 * Assigning onPress replaces any other press handler on this object.
 */
using UnityEngine;

public class LongPress : MonoBehaviour {

    public OnLongPress onLongPress;
    public OnEndPress onEndPress;

    private bool isPress;
    private float elapsedTime;

    public delegate void OnLongPress();
    public delegate void OnEndPress();

    void Awake()
    {
        UIEventListener.Get(this.gameObject).onPress = onPress;
    }

    /// <summary>
    /// 按下
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isPress"></param>
    private void onPress(GameObject go, bool isPress)
    {
        this.isPress = isPress;
        if(!isPress) {
            // 弹起回调
            if(onEndPress != null) {
                onEndPress.Invoke();
            }
            // Resetting on release means the next hold starts counting from zero.
            elapsedTime = 0;
        } 
    }
	
	void Update () {
	    if(isPress) {
            elapsedTime += Time.deltaTime;
            // The callback repeats while the press is held. A 1.2 s hold fires it at 0.5 s and
            // again at 1.0 s.
            if(elapsedTime >= 0.5f) {
                if (onLongPress != null) {
                    onLongPress.Invoke();
                }
                elapsedTime = 0;
            }
        }
	}
}
