/*
 * Binds an IList to the child objects, one view per element by position. init puts an item
 * component on each existing child and records its index. It also caches an optional UIGrid,
 * UITable and DataWrapContent on the same object. flushData grows the views by cloning the
 * template child when the list has more elements than there are children. It then passes element
 * i, or null past the end, to view i and repositions the layout. When a DataWrapContent is
 * present, no views are cloned and recycling is left to the wrap content.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DataGroup : MonoBehaviour
{
    public IList array;
    public BaseItemRender[] views;
    public int indexChild;
    private UIGrid grid;
    private UITable table;
    private DataWrapContent dataWrapContent;

    public DataGroup init(IList array = null, Type itemType = null)
    {
        this.array = array;
        if (itemType == null)
        {
            itemType = typeof(BaseItemRender);
        }

        // Sized by the child count at init time. addDynamic later assumes views.Length equals the
        // child count.
        views = new BaseItemRender[this.transform.childCount];
        for (int i=0; i<this.transform.childCount; i++)
        {
            views[i] = this.transform.GetChild(i).gameObject.AddComponent(itemType) as BaseItemRender;
            views[i].index = i;
        }

        grid = this.GetComponent<UIGrid>();
        table = this.GetComponent<UITable>();
        dataWrapContent = this.GetComponent<DataWrapContent>();
        return this;
    }

    public void flushData(IList array)
    {
        this.array = array;
        flushData();
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void flushData()
    {
        if (views == null)
        {
            Debug.LogError("dataGroup not init");
            return;
        }
        addDynamic();

        for (int i = 0; i < views.Length; i++)
        {
            // 视图没有显示时不进行数据刷新
            if (views[i] == null) continue;

            // Views beyond the list length receive null instead of being removed. For example, 5
            // views and 3 elements means views 3 and 4 get null.
            var data = (array != null && i < array.Count) ? array[i] : null;
            views[i].updateData(data);
        }

        if (dataWrapContent != null)
        {
            dataWrapContent.updateInfo();
        }
        if (grid != null) grid.Reposition();
        if (table != null) table.Reposition();
    }

    /// <summary>
    /// 动态添加item
    /// </summary>
    private void addDynamic()
    {
        // Only grows the view list and never shrinks it. It is skipped when a wrap content
        // recycles a fixed set of children.
        if (array == null) return;
        if (dataWrapContent != null) return;
        var vLen = this.transform.childCount;
        if (vLen >= array.Count) return;

        // indexChild picks the template to clone, and it must be a valid child index. For example,
        // 3 children and 5 elements clone that child twice, adding views with indices 3 and 4.
        Transform child = base.transform.GetChild(indexChild);
        if (child == null) return;
        
        BaseItemRender[] vs = new BaseItemRender[array.Count];
        // The first vLen slots keep the existing views, and the clones fill the rest. Clones carry
        // the item component because the template got one in init.
        views.CopyTo(vs, 0);
        for (int i = 0, dLen = array.Count - vLen; i < dLen; i++)
        {
            var index = vLen + i;
            vs[index] = NGUITools.AddChild(this.gameObject, child.gameObject).GetComponent<BaseItemRender>();
            vs[index].index = index;
        }
        views = vs;
    }
}
