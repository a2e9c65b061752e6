// Stand-in for NGUI's UISpriteAnimation: plays the atlas sprites whose names start with namePrefix
// on the UISprite of its object. The atlas is not shipped, so the frames are unknown and the sprite
// shows the animation's name (namePrefix) from its first frame on.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] private string mPrefix = "";

    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix == value) return;
            mPrefix = value;
            ResetToBeginning();
        }
    }

    public void ResetToBeginning()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(mPrefix)) sprite.spriteName = mPrefix;
    }
}
