/*
 * Item data for the gift panel. Tools show the quantity being gifted, taken from currentCount;
 * other types hide that label. No cost is shown.
 */
using UnityEngine;

public class ShopTipPresentPropItemVo : BasePropItemVo
{
	public ShopTipPresentPropItemVo(protocol.ITEM_TYPE itemType, int itemId) : base(itemType, itemId)
	{
		if(itemType == protocol.ITEM_TYPE.TOOL)
		{
			this.labHad = string.Format("数量：{0}", Proxy.shopTipProxy.currentCount);
			this.isHad = true;
		}
		else
		{
			this.isHad = false;
		}
		this.isCost = false;
	}
}
