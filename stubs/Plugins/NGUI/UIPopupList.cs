// Stand-in for NGUI's UIPopupList: a drop-down list of items with the chosen value. Setting a new
// value runs onChange, with UIPopupList.current naming the list while it runs.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    [System.NonSerialized] public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            UIPopupList old = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = old;
        }
    }

    public void Clear()
    {
        items.Clear();
    }
}
