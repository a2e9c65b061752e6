/*
 * Tab data and view for the friend panel's tabs. The value object records which tab it stands for
 * and whether that tab is the selected one. A click forwards that tab to the friend panel's
 * selectTab.
 */
using UnityEngine;

public class ShopTipFriendTabItemVo : BaseTabItemVo
{
	public ShopTipFriendTabEnum shopTipFriendTabEnum;
	public ShopTipFriendTabItemVo(string labName ,ShopTipFriendTabEnum shopTipFriendTabEnum) : base(labName, shopTipFriendTabEnum == Proxy.shopTipProxy.selectedFriendTab)
	{
		this.shopTipFriendTabEnum = shopTipFriendTabEnum;
	}

}
public class ShopTipFriendTabItem : BaseTabItem
{
	private ShopTipFriendTabItemVo shopTipFriendTabItemVo;


	protected override void onClickItem (GameObject go) {
		View.shopTipView.shopTipFriendPanel.selectTab(shopTipFriendTabItemVo.shopTipFriendTabEnum);
	}
	
	public override void updateData(object data)
	{
		base.updateData(data);

		// Data that is not a ShopTipFriendTabItemVo, including null, hides the item.
		shopTipFriendTabItemVo = data as ShopTipFriendTabItemVo;
		if(shopTipFriendTabItemVo == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		gameObject.SetActive(true);
	}
}
