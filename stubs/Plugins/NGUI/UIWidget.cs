// Stand-in for NGUI's UIWidget: a rectangle of width x height around its pivot, with a tint colour.
// Nothing is drawn; the values are kept for the game, the layouts (UIGrid, UITable, UIScrollView)
// and the Player's screen print.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    /// <summary>
    /// The widget's rectangle in its own space: the pivot is the point at local (0,0), so a
    /// TopLeft widget spans x 0..width and y -height..0.
    /// </summary>
    public void GetLocalRect(out Vector2 min, out Vector2 max)
    {
        int p = (int)mPivot;
        float px = (p % 3) * 0.5f;          // 0 left, 0.5 centre, 1 right
        float py = 1f - (p / 3) * 0.5f;     // 1 top, 0.5 centre, 0 bottom
        min = new Vector2(-px * mWidth, -py * mHeight);
        max = new Vector2(min.x + mWidth, min.y + mHeight);
    }

    /// <summary>
    /// Snaps the widget to whole pixels. Without an atlas a sprite's own size is unknown, so the
    /// size stays as set.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y), Mathf.RoundToInt(pos.z));
    }
}
