/*
 * Shared state and server replies for the shop tip dialogs. The show overloads record what is
 * being bought, either a plain item type and id or an exchange entry encoded in sparId.
 * ShopTipPanel and the gift panels read these fields while the player chooses. init registers one
 * handler per buy or gift reply, and each handler applies the reply's commonUpdate to Model.userVo
 * before giving feedback. Buy replies show the reward tip and hide the dialog, and skin, decor
 * skin and hero purchases are followed by an equip request.
 */
using UnityEngine;
using protocol;
using System;
public class ShopTipProxy : UIProxy<ShopTipView>
{
    public ITEM_TYPE selectedItemType;
    public int selectedItemId;
	public ShopTipFriendTabEnum selectedFriendTab;
	public ShopTipPresentEnum selectedPresent;
	public protocol.CommonFriend presentFriend;
	/// <summary>
	/// Quantity chosen in ShopTipPanel and clamped there; tool gifts and the gift item label read
	/// it too.
	/// </summary>
	public int currentCount;
	/// <summary>
	/// 0 for a plain shop item. A nonzero value up to 100 is a spar shop id, and a value above 100
	/// is an army shop id plus 100.
	/// </summary>
	public int sparId;
	
	public ShopTipProxy()
	{

	}
	protected override void init()
	{
		base.init();
		
		MsgManager.Instance.addEventListener(MSG.SparShopBuy, onSparShopBuy);
		MsgManager.Instance.addEventListener(MSG.ArmyShopBuy, onArmyShopBuy);
		MsgManager.Instance.addEventListener(MSG.HeroBuy, onHeroBuy);
		MsgManager.Instance.addEventListener(MSG.SkinBuy, onSkinBuy);
		MsgManager.Instance.addEventListener(MSG.ToolBuy, onToolBuy);
		MsgManager.Instance.addEventListener(MSG.DecorSkinBuy, onDecorSkinBuy);
		
		MsgManager.Instance.addEventListener(MSG.SkinBuyForFriend, onSkinBuyForFriend);
		MsgManager.Instance.addEventListener(MSG.ToolBuyForFriend, onToolBuyForFriend);
		MsgManager.Instance.addEventListener(MSG.DecorSkinBuyForFriend, onDecorSkinBuyForFriend);

	}
	void onArmyShopBuy(GameEventArgs e)
	{
		var res = (e.data as Message).response.armyShopBuyResponse;
		Model.userVo.update(res.commonUpdate);
		Proxy.rewardTipProxy.updateReward(res.commonUpdate);
		Proxy.rewardTipProxy.show();
		if(res.list != null)
		{
			for(var i = 0; i < res.list.Count; i++)
			{
				var responseItem = res.list[i];
				// Merges the returned entries into the army exchange list by id: a known id gets
				// its new num, and an unknown one is appended.
				var item = Proxy.armyProxy.commonSparShopItems.Find((a)=>{return a.id == responseItem.id;});
				if(item != null)
				{
					item.num = responseItem.num;
				}
				else
				{
					Proxy.armyProxy.commonSparShopItems.Add(responseItem);
				}
			}
		}
		hide();
		//如果个人兑换界面打开
		if(View.armyView.armyPanel.armyShopPanel.armyheroSparPanel.gameObject.activeInHierarchy)
		{
			View.armyView.armyPanel.armyShopPanel.armyheroSparPanel.redraw();
		}
	}

	void onSparShopBuy(GameEventArgs e)
	{
		var res = (e.data as Message).response.sparShopBuyResponse;
		Model.userVo.update(res.commonUpdate);
		Proxy.rewardTipProxy.updateReward(res.commonUpdate);
		Proxy.rewardTipProxy.show();
		if(res.list != null)
		{
			for(var i = 0; i < res.list.Count; i++)
			{
				var responseItem = res.list[i];
				// Same merge by id as the army reply, applied to the hero exchange list.
				var item = Proxy.heroProxy.commonSparShopItems.Find((a)=>{return a.id == responseItem.id;});
				if(item != null)
				{
					item.num = responseItem.num;
				}
				else
				{
					Proxy.heroProxy.commonSparShopItems.Add(responseItem);
				}
			}
		}
		hide();
		//如果兑换界面打开，刷新兑换界面。
		if(View.heroView.heroSparPanel.gameObject.activeInHierarchy)
		{
			View.heroView.heroSparPanel.redraw();
		}
	}
	void onHeroBuy(GameEventArgs e)
	{
		var res = (e.data as Message).response.heroBuyResponse;
		Model.userVo.update(res.commonUpdate);
		Model.userVo.update(res.heroListUpdate);
		Proxy.rewardTipProxy.updateReward(res.commonUpdate);
		Proxy.rewardTipProxy.show();
		hide();
		Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.BuyHeroSuccess, null));
		//一键装备英雄
		var req = NetManager.Instance.getRqstMessage(MSG.HeroBuy).request.heroBuyRequest;      
		new HeroEquipRqst(req.heroId).send();
	}
	void onSkinBuy(GameEventArgs e)
	{
		var res = (e.data as Message).response.skinBuyResponse;
		Model.userVo.update(res.commonUpdate);
		Proxy.rewardTipProxy.updateReward(res.commonUpdate);
		Proxy.rewardTipProxy.show();
		hide();
		Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.BuySkinSuccess, null));
		//一键装备皮肤
		var req = NetManager.Instance.getRqstMessage(MSG.SkinBuy).request.skinBuyRequest;      
		new SkinEquipRqst(req.skinId).send();
	}
	void onToolBuy(GameEventArgs e)
	{
		var res = (e.data as Message).response.toolBuyResponse;
		Model.userVo.update(res.commonUpdate);
		Proxy.rewardTipProxy.updateReward(res.commonUpdate);
		Proxy.rewardTipProxy.show();
		hide();
		Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.BuyToolSuccess, null));
	}
	void onDecorSkinBuy(GameEventArgs e)
	{
		var res = (e.data as Message).response.decorSkinBuyResponse;
		Model.userVo.update(res.commonUpdate);
		Proxy.rewardTipProxy.updateReward(res.commonUpdate);
		Proxy.rewardTipProxy.show();
		hide();
		Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.BuyDecorSkinSuccess, null));
		//一键装备皮肤
		var req = NetManager.Instance.getRqstMessage(MSG.DecorSkinBuy).request.decorSkinBuyRequest;      
		new DecorSkinEquipRqst(req.decorSkinId).send();
	}

	void onSkinBuyForFriend(GameEventArgs e)
	{
		var res = (e.data as Message).response.skinBuyForFriendResponse;
		Model.userVo.update(res.commonUpdate);
		// Gift replies only show a text tip and close the gift panel if it is open; the purchase
		// dialog is left as it is.
		Proxy.textTipProxy.addText("赠送成功");
		if(view.shopTipPresentPanel.gameObject.activeInHierarchy)
		{
			view.shopTipPresentPanel.hide();
		}
	}
	void onToolBuyForFriend(GameEventArgs e)
	{
		var res = (e.data as Message).response.toolBuyForFriendResponse;
		Model.userVo.update(res.commonUpdate);
		Proxy.textTipProxy.addText("赠送成功");
		if(view.shopTipPresentPanel.gameObject.activeInHierarchy)
		{
			view.shopTipPresentPanel.hide();
		}
	}
	void onDecorSkinBuyForFriend(GameEventArgs e)
	{
		var res = (e.data as Message).response.decorSkinBuyForFriendResponse;
		Model.userVo.update(res.commonUpdate);
		Proxy.textTipProxy.addText("赠送成功");
		if(view.shopTipPresentPanel.gameObject.activeInHierarchy)
		{
			view.shopTipPresentPanel.hide();
		}
	}


	public void show(protocol.ITEM_TYPE selectedItemType, int selectedItemId)
	{
	    // sparId 0 marks a plain shop item, so the panels skip the exchange paths.
	    sparId = 0;
	    this.selectedItemType = selectedItemType;
	    this.selectedItemId = selectedItemId;
        show();
	}
	//兑换品展示。
	public void show(int sparId)
	{
		this.sparId = sparId;
	    // Spar exchange: the shop row supplies the item type and id shown in the dialog.
	    var shopBaseVo = BaseData.SparShopBaseMap[sparId];
	    selectedItemType = (protocol.ITEM_TYPE)shopBaseVo.Type;
	    selectedItemId = shopBaseVo.TypeId;
		show();
	}
	//家族兑换品展示
	public void show(ArmyShopHeroItemVo vo)
	{
		// Army entries are stored as id plus 100, which ShopTipPanel and ShopTipPropItemVo decode
		// by subtracting 100. For example, vo.id 5 gives sparId 105, and the row read is
		// ArmyShopBaseMap[5].
		sparId = vo.id + 100;
	    var shopBaseVo = BaseData.ArmyShopBaseMap[sparId - 100];
	    selectedItemType = (protocol.ITEM_TYPE)shopBaseVo.Type;
	    selectedItemId = shopBaseVo.TypeId;
		show();
	}
}
