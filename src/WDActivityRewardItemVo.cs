/*
 * Wraps one reward condition and builds a one-element CommonItem list from its item id, type and
 * count, leaving the item's other fields at their defaults.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class WDActivityRewardItemVo
{
	public 	CommonWeAwardCondition commonWeAwardCondition;
	public List<CommonItem> commonItems = new List<CommonItem>();

	public WDActivityRewardItemVo(CommonWeAwardCondition commonActionCondition)
	{
		commonWeAwardCondition = commonActionCondition;
		
		CommonItem temp = new CommonItem ();
		temp.ItemId = commonActionCondition.ItemId;  
		temp.ItemType = commonActionCondition.ItemType;
		temp.ItemNum = commonActionCondition.ItemNum;
		commonItems.Add (temp);
	}
}
