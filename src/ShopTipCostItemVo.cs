/*
 * Cost entry whose name comes from Proxy.userProxy and whose count is multiplied by
 * Proxy.shopTipProxy.currentCount. For example, a unit cost of 50 with currentCount 3 gives a
 * count and label of 150.
 */
using UnityEngine;
using protocol;

public class ShopTipCostItemVo : BaseCostItemVo
{
    public string labName;

    public ShopTipCostItemVo(ITEM_TYPE itemType, int count) : base(itemType, count)
    {
        labName = Proxy.userProxy.getItemName(itemType);
        this.count = count * Proxy.shopTipProxy.currentCount;
        labCount = this.count.ToString();
    }

    public ShopTipCostItemVo(ITEM_TYPE itemType, int itemId, int count) : base(itemType, itemId, count)
    {
        labName = Proxy.userProxy.getItemName(itemType, itemId);
        this.count = count * Proxy.shopTipProxy.currentCount;
        labCount = this.count.ToString();
    }

}
