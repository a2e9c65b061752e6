/*
 * Builds the data for one cost entry: the item type and amount, the count as text, its color, and
 * an icon name looked up through Proxy.userProxy.
 */
using UnityEngine;
using protocol;

public class BaseCostItemVo
{
    public string labCount;

    public string icon;

    public Color countColor;

    public ITEM_TYPE itemType;

    public int count;

    /// <summary>
    /// Leaves every field at its default, for subclasses that fill it later through the protected
    /// init methods.
    /// </summary>
    public BaseCostItemVo()
    {
    }

    public BaseCostItemVo(ITEM_TYPE itemType, int count)
    {
        init(itemType, count);
    }

    public BaseCostItemVo(ITEM_TYPE itemType, int itemId, int count)
    {
        this.itemType = itemType;
        this.count = count;
        // Unlike init, this passes itemId, so the icon is looked up for one specific item rather
        // than by type alone.
        icon = Proxy.userProxy.getItemIcon(itemType, itemId);
        labCount = count.ToString();
        countColor = Color.white;
    }

    public BaseCostItemVo(ITEM_TYPE itemType, int count, Color countColor)
    {

        init(itemType, count, countColor);
    }

    protected void init(ITEM_TYPE itemType, int count)
    {
        init(itemType, count, Color.white);
    }

    protected void init(ITEM_TYPE itemType, int count, Color countColor)
    {
        this.itemType = itemType;
        this.count = count;
        icon = Proxy.userProxy.getItemIcon(itemType);
        labCount = count.ToString();
        this.countColor = countColor;
    }
}
