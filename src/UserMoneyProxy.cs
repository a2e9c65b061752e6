/*
 * Holds the settings the currency bar view draws from: its position, its sorting order and the
 * list of items to show. init builds the defaults, which are diamond, gold, coin and spar slots at
 * a fixed position with order 11, and reset copies them into the public fields. Each short show
 * overload fills its missing arguments from the defaults and calls the three-argument form, which
 * stores the values and opens the view. showTipPanel saves the current settings so that
 * hideTipPanel can restore them.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class UserMoneyProxy : UIProxy<UserMoneyView>
{
	private Vector3 defaultShowPosition;
	private int defaultShowSortOrder;
	private Vector3 tempShowPosition;
	private int tempShowSortOrder;
	private List<CommonItem> defaultShowItems = new List<CommonItem>();
	private List<CommonItem> tempShowItems = new List<CommonItem>();

	public Vector3 showPosition;
	public int showSortOrder;
	public List<CommonItem> showItems = new List<CommonItem>();

	public UserMoneyProxy()
	{
		
	}

	protected override void init()
	{
		base.init ();

		// Only ItemType is set on these entries; for these four types getItemValue reads
		// commonUser and never looks at ItemId.
		List<ITEM_TYPE> list = new List<ITEM_TYPE> {ITEM_TYPE.DIAM, ITEM_TYPE.GOLD, ITEM_TYPE.COIN, ITEM_TYPE.SPAR};

		CommonItem temp = null;
		for (int i = 0; i < list.Count; i++) {
			temp = new CommonItem ();
			temp.ItemType = list [i];
			defaultShowItems.Add (temp);
		}

		defaultShowPosition = new Vector3 (-120, 292, 0);
		defaultShowSortOrder = 11;
		reset();
	}

	public void show(Vector3 showPosition,List<CommonItem> showItems)
	{
		show (showPosition , showItems , defaultShowSortOrder);
	}

	public void show(Vector3 showPosition)
	{
		show (showPosition , defaultShowItems , defaultShowSortOrder);
	}

	public void show(List<CommonItem> showItems)
	{
		show (defaultShowPosition, showItems , defaultShowSortOrder);
	}

	public void show(int showSortOrder)
	{
		show (defaultShowPosition, defaultShowItems , showSortOrder);
	}

	public void show(Vector3 showPosition,List<CommonItem> showItems,int showSortOrder)
	{
		this.showPosition = showPosition;
		this.showItems = showItems;
		this.showSortOrder = showSortOrder;
		show ();
	}

	public void reset()
	{
		showPosition = defaultShowPosition;
		// This assigns the list itself, not a copy, so any change made to showItems after reset
		// also changes defaultShowItems.
		showItems = defaultShowItems;
		showSortOrder = defaultShowSortOrder;
	}

	public void showTipPanel(Vector3 showPosition,List<CommonItem> showItems,int showSortOrder)
	{
		// Only one level is saved, so a second showTipPanel before hideTipPanel overwrites the
		// saved settings with the first tip's settings.
		tempShowPosition = this.showPosition;
		tempShowItems = this.showItems;
		tempShowSortOrder = this.showSortOrder;

		show (showPosition, showItems, showSortOrder);
	}
	public void showTipPanel(int showSortOrder)
	{
		showTipPanel (defaultShowPosition, defaultShowItems, showSortOrder);
	}

	public void hideTipPanel()
	{
		show (tempShowPosition, tempShowItems, tempShowSortOrder);
	}
}
