/*
 * Stores the message and optional callbacks for ErrorcodeTipView to read, then shows the dialog. A
 * null cancelCallback hides the cancel button.
 */
using UnityEngine;

public class ErrorcodeTipProxy : UIProxy<ErrorcodeTipView>
{
    public string error;
    public EventDelegate.Callback sureCallback;
    public EventDelegate.Callback cancelCallback;

    /// <summary>
    /// Each call replaces both callbacks, so any callbacks left over from an earlier message are
    /// dropped.
    /// </summary>
    public void show(string error, EventDelegate.Callback sureCallback = null, EventDelegate.Callback cancelCallback = null)
    {
        this.error = error;
        this.sureCallback = sureCallback;
        this.cancelCallback = cancelCallback;
        show();
    }
}
