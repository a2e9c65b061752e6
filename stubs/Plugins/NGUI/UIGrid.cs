// Stand-in for NGUI's UIGrid: lays out its active children, in sibling order, on cells of
// cellWidth x cellHeight from its origin rightward (Horizontal) or downward (Vertical), starting a
// new row/column after maxPerLine cells when that is set. Done at Start and on Reposition().
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;

    void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        Transform t = transform;
        int x = 0;
        int y = 0;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf) continue;

            float z = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);

            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
