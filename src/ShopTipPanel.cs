/*
 * Purchase dialog for one shop item or exchange entry, driven by state in Proxy.shopTipProxy.
 * show() sets the quantity limit, resets the count to 1, and redraws the shown item, title, costs,
 * quantity stepper and payment buttons. A sparId of 0 means an ordinary item paid with coin, gold
 * or diamond. A nonzero sparId up to 100 means a hero spar exchange, and one above 100 an army
 * shop entry whose id is sparId minus 100. Each payment button checks that the player can afford
 * the unit cost times the current count before sending its buy request. The gift button hands over
 * to View.shopTipView instead.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ShopTipPanel : MonoBehaviour
{
    public UILabel labTitle;
	public ShopTipPropItem shopTipPropItem;
	public UIGrid btnGrid;
	public GameObject btnGold;
	public GameObject btnCoin;
	public GameObject btnDiamond;
	public GameObject btnPresent;
	public GameObject btnSpar;
	public GameObject btnClose;
	public GameObject count;
	public GameObject btnAdd;
	public GameObject btnMinus;
	public GameObject btnFamily;
	public DataGroup costGrid;
	public List<ShopTipCostItemVo> costList = new List<ShopTipCostItemVo>();
	public UIInput inputCount;


	private bool isInit = false;
	/// <summary>
	/// Quantity bounds used by redrawCost. maxCount is reset on each show(): 99 for ordinary items,
	/// otherwise the remaining exchange count for that entry.
	/// </summary>
	private int minCount = 1;
	private int maxCount = 99;

	private void init()
	{
		if(isInit)
		{
			return;
		}
		isInit = true;
		Utils.addUIItemComponent(this, new string[]{"shopTipPropItem"}, string.Empty);
		Utils.setUiItemWithSameName(this, new string[]{"btnDiamond", "btnPresent", "btnCoin", "btnGold", "btnSpar", "btnFamily"}, "btnGrid");
		Utils.setUiItemWithSameName(this, new string[]{"btnClose", "costGrid", "btnGrid", "count"}, string.Empty);	
		Utils.setUiItemWithSameName(this, new string[]{"labTitle"}, "title");	
		Utils.setUiItemWithSameName(this, new string[]{"btnMinus", "btnAdd", "inputCount"}, "count");	
		
		costGrid.init(costList, typeof(ShopTipCostItem));

		UIEventListener.Get(btnDiamond).onClick = onClickDiamond;
		UIEventListener.Get(btnPresent).onClick = onClickPresent;
		UIEventListener.Get(btnCoin).onClick = onClickCoin;
		UIEventListener.Get(btnGold).onClick = onClickGold;
		UIEventListener.Get(btnSpar).onClick = onClickSpar;
		UIEventListener.Get(btnClose).onClick = onClickClose;
		UIEventListener.Get(btnMinus).onClick = onClickMinus;
		UIEventListener.Get(btnAdd).onClick = onClickAdd;
		UIEventListener.Get(btnFamily).onClick = onClickFamily;
		EventDelegate.Add(inputCount.onChange, onInputChange);
	}
	void onClickFamily(GameObject go)
	{
		// Army exchange: the ITEM cost is checked with item id 1. The request carries the army
		// shop id, so sparId 105 sends 5.
		if(!costItemEnough(protocol.ITEM_TYPE.ITEM, 1))
		{
			return;
		}
		new ArmyShopBuyRqst(Proxy.shopTipProxy.sparId - 100, Proxy.shopTipProxy.currentCount).send();
	}
	void Awake()
	{
		init();
	}

	void onInputChange()
	{
		// Text that does not parse as an integer counts as 1. redrawCost then clamps the value and
		// writes it back into the field.
		int count = 1;
		if(!int.TryParse(inputCount.value, out count))
		{
			count = 1;
		}
		redrawCost(count);
	}

	void onClickPresent(GameObject go)
	{
		View.shopTipView.onClickPresent();
	}
	void onClickCoin(GameObject go)
	{
		onPropBuy(protocol.ITEM_TYPE.COIN);
	}
	void onClickGold(GameObject go)
	{
		onPropBuy(protocol.ITEM_TYPE.GOLD);
	}
	void onClickDiamond(GameObject go)
	{
		onPropBuy(protocol.ITEM_TYPE.DIAM);
	}
	void onClickSpar(GameObject go)
	{
		if(!costItemEnough(protocol.ITEM_TYPE.SPAR))
		{
			return;
		}
		new SparShopBuyRqst(Proxy.shopTipProxy.sparId, Proxy.shopTipProxy.currentCount).send();
	}
	void onClickMinus(GameObject go)
	{
		// Stepping past a bound is undone by the clamp in redrawCost. For example, 1 minus 1 gives
		// 0, which becomes 1 again.
		Proxy.shopTipProxy.currentCount--;
		redrawCost(Proxy.shopTipProxy.currentCount);
	}
	void onClickAdd(GameObject go)
	{
		Proxy.shopTipProxy.currentCount++;
		redrawCost(Proxy.shopTipProxy.currentCount);
	}
	void onClickClose(GameObject go)
	{
		Proxy.shopTipProxy.hide();
	}

	/// <summary>
	/// The required amount is that currency's unit price in the item's cost list times
	/// currentCount. If several entries share the type, the last one wins; if none matches, the
	/// amount is 0. Example: a 30 coin unit price at count 3 checks for 90 coin.
	/// </summary>
	bool costItemEnough(protocol.ITEM_TYPE costItemType)
	{
		var count = 0;
		foreach(var item in shopTipPropItem.basePropItemVo.costList)
		{
			if(item.itemType == costItemType)
			{
				count = item.count;
			}
		}
		count = count * Proxy.shopTipProxy.currentCount;
		if(!Proxy.userProxy.costItemEnough(costItemType, count))
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Same as the overload above, but the amount is checked against a specific item id of that
	/// type.
	/// </summary>
	bool costItemEnough(protocol.ITEM_TYPE costItemType, int itemid)
	{
		var count = 0;
		foreach(var item in shopTipPropItem.basePropItemVo.costList)
		{
			if(item.itemType == costItemType)
			{
				count = item.count;
			}
		}
		count = count * Proxy.shopTipProxy.currentCount;
		if(!Proxy.userProxy.costItemEnough(costItemType, itemid, count))
		{
			return false;
		}
		return true;
	}


	/// <summary>
	/// Sends nothing if the player cannot afford the total. The request depends on the selected
	/// item type; types other than skin, tool and decor skin send nothing.
	/// </summary>
	void onPropBuy(protocol.ITEM_TYPE costItemType)
	{
		if(!costItemEnough(costItemType))
		{
			return;
		}
		var selectedItemType = Proxy.shopTipProxy.selectedItemType;
		var selectedItemId = Proxy.shopTipProxy.selectedItemId;
		switch(selectedItemType)
		{
		case protocol.ITEM_TYPE.SKIN:
			var heroId = BaseData.HeroSkinBaseMap[selectedItemId].HeroId;
			//如果购买的是皮肤，并且为默认，走英雄请求。
			if(Model.userVo.getBaseSkinId(heroId) == selectedItemId)
			{
				new HeroBuyRqst(heroId, costItemType).send();
			}
			else
			{
				new SkinBuyRqst(selectedItemId, costItemType).send();
			}
			break;
		case protocol.ITEM_TYPE.TOOL:
			// Tools are the only purchase that carries a quantity; skin and decor skin requests
			// carry the chosen currency instead.
			new ToolBuyRqst(selectedItemId, Proxy.shopTipProxy.currentCount).send();
			break;
		case protocol.ITEM_TYPE.DECOR_SKIN:
			new DecorSkinBuyRqst(selectedItemId, costItemType).send();
			break;
		default:
			break;
		}
	}

	public void show()
	{
		init();
		gameObject.SetActive(true);
		// The maximum quantity depends on the source: 99 for ordinary items, otherwise what the
		// army or hero exchange still allows for that entry.
		if(Proxy.shopTipProxy.sparId == 0)
		{
			maxCount = 99;
		}
		else if(Proxy.shopTipProxy.sparId > 100)
		{
			maxCount = Proxy.armyProxy.getSparRemainCount(Proxy.shopTipProxy.sparId - 100);
		}else{
			maxCount = Proxy.heroProxy.getSparRemainCount(Proxy.shopTipProxy.sparId);
		}
		// Every opening starts from a count of 1.
		Proxy.shopTipProxy.currentCount = 1;
		redraw();
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
	
	public void redraw()
	{
		// redrawShowItem runs first, before the steps that read shopTipPropItem.basePropItemVo.
		redrawShowItem();
		redrawTitle();
		redrawCostGrid();
		redrawCount();
		redrawBtn();
	}

	void redrawCost(int count)
	{
		// Clamps into minCount..maxCount: with maxCount 99, 150 becomes 99 and 0 becomes 1. If
		// maxCount is below 1, Math.Max still yields 1.
		Proxy.shopTipProxy.currentCount = Math.Max(minCount, Math.Min(maxCount, count));
		redrawInputCount();
		redrawCostGrid();
	}

	void redrawShowItem()
	{
		if(Proxy.shopTipProxy.sparId == 0)
		{
			shopTipPropItem.updateData(new ShopTipPropItemVo(Proxy.shopTipProxy.selectedItemType, Proxy.shopTipProxy.selectedItemId));
		}
		else
		{
			shopTipPropItem.updateData(new ShopTipPropItemVo(Proxy.shopTipProxy.sparId));
		}
	}

	void redrawTitle()
	{
		if(Proxy.shopTipProxy.sparId != 0)
		{
			labTitle.text = "购买";
		}
		else
		{
			labTitle.text = shopTipPropItem.basePropItemVo.isNeedBuy ? "购买/赠送" : "赠送";
		}
	}

	void redrawCostGrid()
	{
		costList.Clear();
		// A null cost list leaves the grid empty.
		if(shopTipPropItem.basePropItemVo.costList != null)
		{
			foreach(BaseCostItemVo item in shopTipPropItem.basePropItemVo.costList)
			{
				// ITEM costs use the three-argument ShopTipCostItemVo constructor with 1 before
				// the amount; every other type passes only type and amount.
				if(item.itemType == protocol.ITEM_TYPE.ITEM)
				{
					costList.Add(new ShopTipCostItemVo(item.itemType, 1, item.count));
				}else{
					costList.Add(new ShopTipCostItemVo(item.itemType, item.count)); 
				}
			}
		}
		costGrid.flushData();
	}
	void redrawCount()
	{
		var selectedItemType = Proxy.shopTipProxy.selectedItemType;
		// Only tools get the quantity stepper, and the cost grid is placed at a different height
		// depending on whether the stepper is visible.
		if(selectedItemType == protocol.ITEM_TYPE.TOOL)
		{
			count.SetActive(true);
			costGrid.transform.localPosition = new Vector3(107, 55);
			redrawInputCount();
		}
		else
		{
			count.SetActive(false);
			costGrid.transform.localPosition = new Vector3(107, 12);
		}
	}
	void redrawInputCount()
	{
		inputCount.value = Proxy.shopTipProxy.currentCount.ToString();
	}

	void redrawBtn()
	{
		var selectedItemType = Proxy.shopTipProxy.selectedItemType;
		var selectedItemId = Proxy.shopTipProxy.selectedItemId;
		// All buttons are hidden first so nothing stays visible from the previous item.
		btnPresent.SetActive(false);
		btnCoin.SetActive(false);
		btnGold.SetActive(false);
		btnDiamond.SetActive(false);
		btnSpar.SetActive(false);
		btnFamily.SetActive(false);
		if(Proxy.shopTipProxy.sparId == 0)
		{
			btnPresent.SetActive(true);
			// Currency buttons appear only for items that need buying, one per currency found in
			// the cost list; the gift button is shown either way.
			if(shopTipPropItem.basePropItemVo.isNeedBuy && shopTipPropItem.basePropItemVo.costList != null)
			{
				foreach(BaseCostItemVo item in shopTipPropItem.basePropItemVo.costList)
				{
					switch(item.itemType)
					{
					case protocol.ITEM_TYPE.COIN:
						btnCoin.SetActive(true);
						break;
					case protocol.ITEM_TYPE.GOLD:
						btnGold.SetActive(true);
						break;
					case protocol.ITEM_TYPE.DIAM:
						btnDiamond.SetActive(true);
						break;
					default:
						break;
					}
				}
			}
		}
		else
		{
			if(Proxy.shopTipProxy.sparId > 100)
			{
				btnFamily.SetActive(true);
			}else{
				btnSpar.SetActive(true);
			}
		}
		// Repositions after the visibility changes so the grid lays out only the buttons now
		// shown.
		btnGrid.Reposition();
	}

}
