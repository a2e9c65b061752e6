/*
 * Shows a scrollable list taken from either Model.friendVo.JustForFriendsList or JustForArmyList,
 * switched by two tabs. show() sends a FriendList request and then redraws at once from whatever
 * Model.friendVo already holds. The selected tab lives in Proxy.shopTipProxy.selectedFriendTab,
 * which both this panel and the tab items read. selectTab changes it and triggers a full redraw.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopTipFriendPanel : MonoBehaviour
{
	public UIScrollView friendItems;
	public DataGroup friendGrid;
	public DataGroup tabGrid;
	public List<ShopTipFriendTabItemVo> tabList = new List<ShopTipFriendTabItemVo>();
	public List<ShopTipFriendItemVo> friendList = new List<ShopTipFriendItemVo>();

	private bool isInit = false;
	/// <summary>
	/// Label text for each tab value; redrawTabGrid makes one tab item per entry.
	/// </summary>
	private Dictionary<ShopTipFriendTabEnum, string> tabNames = new Dictionary<ShopTipFriendTabEnum, string>()
	{
		{ShopTipFriendTabEnum.friend, "好友"},
		{ShopTipFriendTabEnum.army, "家族"},
	};

	private void init()
	{
		if(isInit)
		{
			return;
		}
		isInit = true;
		Utils.setUiItemWithSameName(this, new string[]{"friendGrid"}, "friendItems");
		Utils.setUiItemWithSameName(this, new string[]{"tabGrid", "friendItems"}, string.Empty);

		tabGrid.init(tabList, typeof(ShopTipFriendTabItem));
		friendGrid.init(friendList, typeof(ShopTipFriendItem));
	}
	
	
	void Awake()
	{
		init();
	}

	public void show()
	{
		init();
		gameObject.SetActive(true);
		new BaseRqst(protocol.MSG.FriendList).send();
		redraw();
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}

	public void selectTab(ShopTipFriendTabEnum shopTipFriendTabEnum)
	{
		if(Proxy.shopTipProxy.selectedFriendTab == shopTipFriendTabEnum)
		{
			return;
		}
		Proxy.shopTipProxy.selectedFriendTab = shopTipFriendTabEnum;
		redraw();
	}

	public void redraw()
	{
		redrawTabGrid();
		redrawFriendGrid();
	}

	private void redrawTabGrid()
	{
		// The tab list is rebuilt on every redraw because each ShopTipFriendTabItemVo fixes its
		// selected flag from selectedFriendTab when it is constructed.
		tabList.Clear();
		foreach(var item in tabNames)
		{
			var key = item.Key;
			var value = item.Value;
			tabList.Add(new ShopTipFriendTabItemVo(value, key));
		}
		tabGrid.flushData();
	}

	private void redrawFriendGrid()
	{
		friendList.Clear();
		// Starts empty, so a tab value other than friend or army yields an empty grid.
		List<protocol.CommonFriend> friends = new List<protocol.CommonFriend>();
		switch(Proxy.shopTipProxy.selectedFriendTab)
		{
		case ShopTipFriendTabEnum.friend:
			friends = Model.friendVo.JustForFriendsList;
			break;
		case ShopTipFriendTabEnum.army:
			friends = Model.friendVo.JustForArmyList;
			break;
		default:
			break;
		}

		for(int i = 0; i < friends.Count; i++)
		{
			friendList.Add(new ShopTipFriendItemVo(friends[i]));
		}
		friendGrid.flushData();
		// Scrolls back to the start so a new list is not shown at the previous list's scroll
		// offset.
		friendItems.ResetPosition();
	}
}
