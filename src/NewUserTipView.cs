using UnityEngine;

/// <summary>
/// Help shown at a new player's first battle. The battle's start countdown waits until it is
/// closed.
/// </summary>
public class NewUserTipView : UIBaseView
{
    public GameObject btnClose;

    private void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[] { "btnClose" });
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onClickClose(GameObject go)
    {
        hide();
        AppDelegate.closeNewHelper();
    }
}
