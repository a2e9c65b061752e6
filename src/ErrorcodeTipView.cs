/*
 * Error dialog with a message and sure and cancel buttons. redraw reads the text and callbacks
 * from errorcodeTipProxy. Each button hides the dialog and runs its own callback at most once.
 */
using UnityEngine;

public class ErrorcodeTipView : UIBaseView
{
    public UILabel labTip;
    public GameObject btnSure;
    public GameObject btnCancel;
    public UIGrid btn;

    void Awake()
    {
        // The two buttons are looked up under the "btn" child, while the label and grid are looked
        // up at the top level.
        Utils.setUiItemWithSameName(this, new string[] { "btnSure", "btnCancel" },"btn");
        Utils.setUiItemWithSameName(this, new string[] { "labTip","btn"});

        UIEventListener.Get(btnSure).onClick = onClickSure;
        UIEventListener.Get(btnCancel).onClick = onClickCancel;
    }

    private void onClickSure(GameObject go)
    {
        // Hides before invoking, so a callback may open the dialog again. The callback is
        // nulled before it is invoked so it fires once.
        hide();
        if (Proxy.errorcodeTipProxy.sureCallback != null)
        {
            var callback = Proxy.errorcodeTipProxy.sureCallback;
            Proxy.errorcodeTipProxy.sureCallback = null;
            callback.Invoke();
        }
    }

    private void onClickCancel(GameObject go)
    {
        // Follows the same hide, clear, then invoke order as the sure button.
        hide();
        if (Proxy.errorcodeTipProxy.cancelCallback != null)
        {
            var callback = Proxy.errorcodeTipProxy.cancelCallback;
            Proxy.errorcodeTipProxy.cancelCallback = null;
            callback.Invoke();
        }
    }

    public override void show()
    {
        base.show();

        redraw();
    }

    public override void hide()
    {
        base.hide();
    }

    public void redraw()
    {
        // Cancel appears only when a cancel callback was given. Reposition lays the button grid
        // out again after that change.
        btnCancel.SetActive(Proxy.errorcodeTipProxy.cancelCallback != null);
        btn.Reposition();
        labTip.text = Proxy.errorcodeTipProxy.error;
    }
}
