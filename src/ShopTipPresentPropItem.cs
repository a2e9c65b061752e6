/*
 * Item display used by the gift panel; it adds nothing to BasePropItem.
 */
using UnityEngine;

public class ShopTipPresentPropItem : BasePropItem
{
	public ShopTipPresentPropItem()
	{
	}

}
