/*
 * Tab data and view for the gift panel's message tabs. The value object records its tab and
 * whether it matched Proxy.shopTipProxy.selectedPresent when built. A click forwards the tab to
 * the present panel's selectTab.
 */
using UnityEngine;

public class ShopTipPresentItemVo : BaseTabItemVo
{
	public ShopTipPresentEnum shopTipPresentEnum;
	public ShopTipPresentItemVo(string labName ,ShopTipPresentEnum shopTipPresentEnum) : base(labName, shopTipPresentEnum == Proxy.shopTipProxy.selectedPresent)
	{
		this.shopTipPresentEnum = shopTipPresentEnum;
	}

}
public class ShopTipPresentItem : BaseTabItem
{
	ShopTipPresentItemVo shopTipPresentItemVo;


	protected override void onClickItem (GameObject go) {
		View.shopTipView.shopTipPresentPanel.selectTab(shopTipPresentItemVo.shopTipPresentEnum);
	}
	
	public override void updateData(object data)
	{
		base.updateData(data);
		// Anything that is not a ShopTipPresentItemVo, including null, hides the item.
		shopTipPresentItemVo = data as ShopTipPresentItemVo;
		if(shopTipPresentItemVo == null)
		{
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);
	}
}
