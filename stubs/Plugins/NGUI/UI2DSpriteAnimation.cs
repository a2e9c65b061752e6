// Stand-in for NGUI's UI2DSpriteAnimation: steps through its frames (Unity sprites) on the
// SpriteRenderer of its object at `framerate` frames a second of game time, looping.
// ResetToBeginning goes back to the first frame. The art is not shipped, so a prefab lists no
// frames and nothing changes.
using UnityEngine;

public class UI2DSpriteAnimation : MonoBehaviour
{
    public int framerate = 20;
    public Sprite[] frames;

    private int mIndex;
    private float mUpdate;

    void Update()
    {
        if (frames == null || frames.Length == 0 || framerate <= 0) return;
        mUpdate += Time.deltaTime;
        float step = 1f / framerate;
        if (mUpdate < step) return;
        mUpdate -= step;
        mIndex = (mIndex + 1) % frames.Length;
        ShowFrame();
    }

    public void ResetToBeginning()
    {
        mIndex = 0;
        mUpdate = 0f;
        ShowFrame();
    }

    private void ShowFrame()
    {
        if (frames == null || frames.Length == 0) return;
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr != null) sr.sprite = frames[mIndex];
    }
}
