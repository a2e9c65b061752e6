/*
 * Gift dialog that sends the selected item to Proxy.shopTipProxy.presentFriend with a short
 * message. It shows the item, the recipient and two message tabs, and each tab fills the input
 * with its own preset text. show() always resets the tab to friend before redrawing. The Present
 * button sends a gift request chosen by item type, then restores the current tab's preset text.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopTipPresentPanel : MonoBehaviour
{
	public UIInput inputInfo;
	public ShopTipPresentPropItem shopTipPresentPropItem;
    public UILabel labTitle;
    public BaseUserItem baseUserItem;
    public GameObject btnPresent;
    public GameObject btnClose;
	public DataGroup presentGrid;

	public List<ShopTipPresentItemVo> presentList = new List<ShopTipPresentItemVo> ();

	private bool isInit = false;
	
	private Dictionary<ShopTipPresentEnum, string> tabNames = new Dictionary<ShopTipPresentEnum, string>()
	{
		{ShopTipPresentEnum.friend, "友情"},
		{ShopTipPresentEnum.love, "爱情"},
	};

	/// <summary>
	/// Preset message for each tab. redrawInput looks up selectedPresent here, so every tab value
	/// needs an entry.
	/// </summary>
	private Dictionary<ShopTipPresentEnum, string> presentEunm2InputValue = new Dictionary<ShopTipPresentEnum, string>()
	{
		{ShopTipPresentEnum.friend, "友情坚不可摧，一点点小小心意，让我们携手再战新的征途。"},
		{ShopTipPresentEnum.love, " 无论游戏里，还是游戏外，我的脑海一度都浮现你犀利的身影。"},
	};
	private void init()
	{
		if(isInit)
		{
			return;
		}
		isInit = true;
		Utils.addUIItemComponent(this, new string[]{"baseUserItem", "shopTipPresentPropItem"}, string.Empty);
		Utils.setUiItemWithSameName(this, new string[]{"presentGrid"}, "present");
		Utils.setUiItemWithSameName(this, new string[]{"inputInfo"}, "inputInfo");
		Utils.setUiItemWithSameName(this, new string[]{"labTitle"}, "title");
		Utils.setUiItemWithSameName(this, new string[]{"btnPresent", "btnClose"}, string.Empty);
		
		presentGrid.init(presentList, typeof(ShopTipPresentItem));
		
		UIEventListener.Get(btnPresent).onClick = onClickPresent;
		UIEventListener.Get(btnClose).onClick = onClickClose;
	}

	void onClickPresent(GameObject go)
	{
		var inputStr = inputInfo.value;
		var selectedItemType = Proxy.shopTipProxy.selectedItemType;
		var selectedItemId = Proxy.shopTipProxy.selectedItemId;
		// presentFriend must already be set when the button is pressed, since its uid is read
		// here.
		var uid = Proxy.shopTipProxy.presentFriend.uid;
		var count = Proxy.shopTipProxy.currentCount;
		// Skin and decor skin gifts always pass diamonds as the currency, while tool gifts send
		// currentCount instead. Other item types send nothing.
		switch(selectedItemType)
		{
		case protocol.ITEM_TYPE.SKIN:
			new SkinBuyForFriendRqst(selectedItemId, uid, inputStr, protocol.ITEM_TYPE.DIAM).send();
			break;
		case protocol.ITEM_TYPE.TOOL:
			new ToolBuyForFriendRqst(selectedItemId, count, uid, inputStr).send();
			break;
		case protocol.ITEM_TYPE.DECOR_SKIN:
			new DecorSkinBuyForFriendRqst(selectedItemId, uid, inputStr, protocol.ITEM_TYPE.DIAM).send();
			break;
		default:
			break;
		}
		redrawInput();
	}
	
	void onClickClose(GameObject go)
	{
		hide();
	}

	void Awake()
	{
		init();
	}

	public void show()
	{
		init();
		gameObject.SetActive(true);
		// Each opening starts on the friend tab, so message text from a previous gift is not kept.
		Proxy.shopTipProxy.selectedPresent = ShopTipPresentEnum.friend;
	    redraw();
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
	
	public void selectTab(ShopTipPresentEnum shopTipPresentEnum)
	{
		if(Proxy.shopTipProxy.selectedPresent == shopTipPresentEnum)
		{
			return;
		}
		Proxy.shopTipProxy.selectedPresent = shopTipPresentEnum;
		// The tab grid is rebuilt so each tab recomputes its selected flag. The input is then
		// overwritten with the new tab's preset, dropping any typed text.
		redrawPresentGrid();
		redrawInput();
	}
	
	public void redraw()
	{
        redrawTitle();
		redrawShowItem();
		redrawUserItem();
		redrawPresentGrid();
        redrawInput();
	}

    void redrawTitle()
    {
        // Tools get one title word and every other item type gets the other.
        labTitle.text = string.Format("{0}赠送", Proxy.shopTipProxy.selectedItemType == protocol.ITEM_TYPE.TOOL ? "道具" : "皮肤");
    }

    void redrawShowItem()
	{
		shopTipPresentPropItem.updateData(new ShopTipPresentPropItemVo(Proxy.shopTipProxy.selectedItemType, Proxy.shopTipProxy.selectedItemId));
	}
	void redrawUserItem()
	{
		baseUserItem.updateData(new BaseUserItemVo(Proxy.shopTipProxy.presentFriend));
	}
	void redrawPresentGrid()
	{
		presentList.Clear();
		foreach(var item in tabNames)
		{
			var key = item.Key;
			var value = item.Value;
			presentList.Add(new ShopTipPresentItemVo(value, key));
		}
		presentGrid.flushData();
	}
	void redrawInput()
	{
        var inputStr = presentEunm2InputValue[Proxy.shopTipProxy.selectedPresent];
		inputInfo.value = inputStr;
		inputInfo.label.text = inputStr;
	}
}
