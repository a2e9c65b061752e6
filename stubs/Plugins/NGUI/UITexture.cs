// Stand-in for NGUI's UITexture: a widget that shows one texture (e.g. a head image loaded at run
// time); it keeps the texture it is given.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField] private Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}
