/*
 * On press-down only, dispatches the shared ButtonClick event. Assigning onPress replaces any
 * other press handler on the object.
 */
using UnityEngine;

public class BtnClickMusic : MonoBehaviour
{
    void Awake()
    {
        UIEventListener.Get(gameObject).onPress = onPressItem;
    }

    private void onPressItem(GameObject go, bool isPress)
    {
        if (isPress)
        {
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.ButtonClick, null));
        }
    }
}
