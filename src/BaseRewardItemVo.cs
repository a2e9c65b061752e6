/*
 * Holds a reward's display data; every non-empty constructor funnels into init, which looks up the
 * icon for the item type and id and formats the count as text.
 */
using protocol;
using UnityEngine;

public class BaseRewardItemVo
{
    public string labCount;
    public string icon;
    public ITEM_TYPE itemType;
    public bool exp;
    public int itemId;

    public BaseRewardItemVo()
    {
    }

    public BaseRewardItemVo(ITEM_TYPE itemType, int itemNum)
    {
        // A reward given only by type is looked up with item id 0.
        init(itemType, 0, itemNum);
    }

    public BaseRewardItemVo(CommonItem commonItem)
    {
        init(commonItem);
    }

    protected void init(CommonItem commonItem)
    {
        init(commonItem.ItemType, commonItem.ItemId, commonItem.ItemNum);
    }

    protected void init(ITEM_TYPE itemType, int itemId, int itemNum)
    {
        this.itemType = itemType;
        this.itemId = itemId;
        icon = Proxy.userProxy.getItemIcon(itemType, itemId);
        labCount = itemNum.ToString();
        // Only SKIN_TEST items set exp, which BaseRewardItem uses to show its experience marker.
        exp = itemType == ITEM_TYPE.SKIN_TEST;
    }
}
