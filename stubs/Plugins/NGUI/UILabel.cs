// Stand-in for NGUI's UILabel: keeps its text (NGUI's [rrggbb]...[-] colour codes included) and its
// outline/shadow colour. No font is rendered.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] private string mText = "";
    [SerializeField] private Color mEffectColor = new Color(0f, 0f, 0f, 1f);

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }
}
