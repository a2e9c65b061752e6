/*
 * Draws the currency bar from the settings held in Proxy.userMoneyProxy. Each show rebuilds all of
 * it: the sorting order, the local position and a fresh list of item vos that the grid renders
 * with UserMoneyItem. Hiding resets the proxy to its defaults and closes any open description tip.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class UserMoneyView : UIBaseView
{
	public DataGroup moneyGrid;
	private bool isInit;
	private UIPanel uiPanel;

	public List<UserMoneyItemVo> moneyList = new List<UserMoneyItemVo>();

	void init ()
	{
		if (isInit) {
			return;
		}
		isInit = true;
		uiPanel = GetComponent<UIPanel> ();
		Utils.setUiItemWithSameName (this, new string[]{ "moneyGrid" });
		moneyGrid.init (moneyList, typeof(UserMoneyItem));
	}

	void Awake ()
	{
		init ();
	}

	public override void show ()
	{
		base.show ();
		redraw ();
	}

	public override void hide ()
	{
		base.hide ();
		Proxy.userMoneyProxy.reset ();
		Proxy.descTipProxy.hide ();
	}

	public void redraw ()
	{
		redrawPanel ();
		redrawPosition ();
		redrawMoneyGrid ();
	}

	private void redrawPanel ()
	{
		uiPanel.sortingOrder = Proxy.userMoneyProxy.showSortOrder;
	}

	private void redrawPosition ()
	{
		transform.localPosition = Proxy.userMoneyProxy.showPosition;
	}
	
	private void redrawMoneyGrid ()
	{
		// The list is cleared and refilled in place because this same list object was handed to
		// moneyGrid.init.
		moneyList.Clear ();
		List<CommonItem> commonItems = Proxy.userMoneyProxy.showItems;
		for (int i = 0; i < commonItems.Count; i++) {
			CommonItem commonItem = commonItems [i];
			moneyList.Add (new UserMoneyItemVo (commonItem));
		}
		moneyGrid.flushData ();
	}
}
