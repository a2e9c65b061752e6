// Stand-in for NGUI's UIEventListener: Get(go) puts one on an object, and it turns the event
// messages that object receives (from UICamera.Notify / the Player) into its delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    // Listeners are set at run time and are not copied to a clone (Unity does not serialize them).
    [System.NonSerialized] public VoidDelegate onClick;
    [System.NonSerialized] public VoidDelegate onDoubleClick;
    [System.NonSerialized] public VoidDelegate onDragStart;
    [System.NonSerialized] public VoidDelegate onDragEnd;
    [System.NonSerialized] public BoolDelegate onHover;
    [System.NonSerialized] public BoolDelegate onPress;
    [System.NonSerialized] public BoolDelegate onSelect;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
    void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }

    /// <summary>
    /// The object's listener, added on first use.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
