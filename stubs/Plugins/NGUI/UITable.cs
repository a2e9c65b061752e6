// Stand-in for NGUI's UITable: lays out its active children, in sibling order, in rows of
// `columns` cells (0: one row), each cell as big as the widgets of the child it holds plus padding.
// The first cell's top-left is the table's origin. Done at Start and on Reposition().
using UnityEngine;
using System.Collections.Generic;

public class UITable : MonoBehaviour
{
    public int columns = 0;
    public Vector2 padding = Vector2.zero;

    void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf) children.Add(child);
        }

        int count = children.Count;
        int cols = columns > 0 ? columns : Mathf.Max(count, 1);
        int rows = (count + cols - 1) / cols;
        Vector2[] mins = new Vector2[count];
        Vector2[] maxs = new Vector2[count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[Mathf.Max(rows, 1)];
        for (int i = 0; i < count; ++i)
        {
            NGUIMath.CalculateRelativeWidgetBounds(children[i], children[i], out mins[i], out maxs[i]);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], maxs[i].x - mins[i].x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], maxs[i].y - mins[i].y);
        }

        float y = 0f;
        for (int r = 0; r < rows; ++r)
        {
            float x = 0f;
            for (int c = 0; c < cols && r * cols + c < count; ++c)
            {
                int i = r * cols + c;
                Transform child = children[i];
                // The child's own bounds' top-left goes to the cell's top-left.
                child.localPosition = new Vector3(x + padding.x - mins[i].x, y - padding.y - maxs[i].y, child.localPosition.z);
                x += colWidth[c] + padding.x * 2f;
            }
            y -= rowHeight[r] + padding.y * 2f;
        }
    }
}
