// Stand-in for NGUI's UICamera: the UI's event camera. There is no pointer to ray-cast: the host
// (the Player) says which object is under the pointer and sends the event messages with Notify.
// hoveredObject and selectedObject tell the objects they gain or lose (OnHover/OnSelect);
// lastTouchPosition is the last pointer position in screen pixels.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static Camera currentCamera;
    public static Vector2 lastTouchPosition = Vector2.zero;

    private static GameObject mHover;
    private static GameObject mSelected;

    void Awake()
    {
        if (currentCamera == null) currentCamera = GetComponent<Camera>();
    }

    /// <summary>
    /// Sends the event message funcName (OnClick, OnPress, OnDrag ...) with obj to go, if go is
    /// active; objects without a receiver ignore it.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static GameObject hoveredObject
    {
        get { return mHover; }
        set
        {
            if (mHover == value) return;
            GameObject old = mHover;
            mHover = value;
            Notify(old, "OnHover", false);
            Notify(mHover, "OnHover", true);
        }
    }

    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = value;
            Notify(old, "OnSelect", false);
            Notify(mSelected, "OnSelect", true);
        }
    }
}
