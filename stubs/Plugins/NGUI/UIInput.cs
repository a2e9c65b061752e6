// Stand-in for NGUI's UIInput: a text field. It keeps its value and shows it on its label; while
// the value is empty the label shows the label's original text as a placeholder. A changed value
// runs onChange; Submit() (the Player's "type" command) runs onSubmit. OnSelect(bool)
// makes it the selected input.
using UnityEngine;
using System.Collections.Generic;

public class UIInput : MonoBehaviour
{
    public static UIInput selection;

    public UILabel label;
    // Callbacks are added at run time; a clone starts with none of them.
    [System.NonSerialized] public List<EventDelegate> onSubmit = new List<EventDelegate>();
    [System.NonSerialized] public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mValue = "";
    private string mDefaultText;
    private bool mInited;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Remembers the label's text as the placeholder.
    /// </summary>
    private void Init()
    {
        if (mInited || label == null) return;
        mInited = true;
        mDefaultText = label.text;
    }

    public string value
    {
        get
        {
            Init();
            return mValue;
        }
        set
        {
            Init();
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            if (label != null) label.text = mValue.Length > 0 ? mValue : mDefaultText;
            EventDelegate.Execute(onChange);
        }
    }

    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }

    void OnSelect(bool isSelected)
    {
        if (isSelected) selection = this;
        else if (selection == this) selection = null;
    }
}
