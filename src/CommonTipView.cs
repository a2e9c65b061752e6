using UnityEngine;

/// <summary>
/// Confirm dialog: the caller sets clickOk, then show(text). The question is asked through the
/// error-code dialog, which has the text and the two buttons; OK runs clickOk, cancel drops it.
/// </summary>
public class CommonTipView : UIBaseView
{
    public EventDelegate.Callback clickOk;

    public void show(string text)
    {
        Proxy.errorcodeTipProxy.show(text, onClickOk, onClickCancel);
    }

    /// <summary>
    /// The callback is cleared before it runs, so it fires once and may set a new one.
    /// </summary>
    private void onClickOk()
    {
        EventDelegate.Callback callback = clickOk;
        clickOk = null;
        if (callback != null)
        {
            callback();
        }
    }

    private void onClickCancel()
    {
        clickOk = null;
    }
}
