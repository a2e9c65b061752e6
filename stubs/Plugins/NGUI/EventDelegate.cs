// Stand-in for NGUI's EventDelegate: a callback kept in a list (a tween's onFinished, an input's
// onChange/onSubmit, a popup list's onChange) and run when that list is executed.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    /// <summary>
    /// Appends the callback unless the list already holds it, so an init that runs twice does not
    /// double the calls.
    /// </summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].mCallback == callback) return list[i];
        }
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// <summary>
    /// Runs every callback in the list in the order added. A callback may add to the list while it
    /// runs; the added ones run in the same pass.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.mCallback != null) del.mCallback();
        }
    }
}
