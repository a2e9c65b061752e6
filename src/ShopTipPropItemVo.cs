/*
 * Item data for the purchase dialog, built either from an item type and id or from a sparId. A
 * sparId above 100 reads the army shop row sparId minus 100; otherwise it reads the spar shop row.
 * In both cases the cost list is replaced by a single entry from that row. For tools, init also
 * fills an owned-count label and sets showHad.
 */
using System;
using UnityEngine;
using protocol;
public class ShopTipPropItemVo : BasePropItemVo
{
	public bool showHad;
	public ShopTipPropItemVo(ITEM_TYPE itemType, int itemId) : base(itemType, itemId)
	{		
	}

	public ShopTipPropItemVo(int sparId)
	{
		if(sparId > 100)
		{
			initFamily(sparId);
		}else{
			initSpar(sparId);
		}
	}

	public void initSpar(int sparId)
	{
		var vo = BaseData.SparShopBaseMap[sparId];
		init((protocol.ITEM_TYPE)vo.Type, vo.TypeId);
		this.costList.Clear();
		this.costList.Add(new BaseCostItemVo((protocol.ITEM_TYPE)vo.CostType, vo.CostNum));
	}

	public void initFamily(int familyId)
	{
		var vo = BaseData.ArmyShopBaseMap[familyId - 100];
		init((protocol.ITEM_TYPE)vo.Type, vo.TypeId);
		this.costList.Clear();
		this.costList.Add(new BaseCostItemVo(ITEM_TYPE.ITEM, 1, vo.JunLing));
	}


	protected override void init(ITEM_TYPE itemType, int itemId)
	{
		base.init(itemType, itemId); 

		if(itemType == protocol.ITEM_TYPE.TOOL)
		{
			this.labHad = string.Format("已拥有：{0}", Model.userVo.getItemValue(itemType, itemId));
			this.showHad = true;
		}
		else
		{
			this.showHad = false;
		}
		this.isCost = false;
	}
}
