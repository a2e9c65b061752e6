// Stand-in for NGUI's UISprite: keeps the atlas sprite name it shows and its fill amount (0..1).
// The atlas art is not shipped.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] private string mSpriteName = "";
    [SerializeField] private float mFillAmount = 1f;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
