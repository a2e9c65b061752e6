/*
 * Shows one currency or item count with its icon in a list row and keeps that count current.
 * UserMoneyItemVo reads the icon and the count from the user proxy and the model when it is built,
 * so each vo is a snapshot. While enabled, the row listens for balance-change events; when an
 * event's item matches the row's own type and id, it builds a fresh vo and redraws through
 * updateData. Hovering the row shows the description tip for its item.
 */
using UnityEngine;
using protocol;

public class UserMoneyItemVo
{
	public string labCount;
	public string icon;
	public protocol.CommonItem commonItem;

	public UserMoneyItemVo (CommonItem commonItem)
	{
		this.commonItem = commonItem;
		icon = Proxy.userProxy.getItemIcon (commonItem);
		labCount = Model.userVo.getItemValue (commonItem).ToString ();
	}
}

public class UserMoneyItem : BaseItemRender 
{
	public UISprite icon;
	public UILabel labCount;
	private bool isInit;
	private UserMoneyItemVo vo;
	/// <summary>
	/// Guarded by isInit so the setup runs only once, even though both Awake and updateData call
	/// it.
	/// </summary>
	void init() 
	{
		if (isInit) {
			return;
		}
		isInit = true;
		
		Utils.setUiItemWithSameName (this, new string[]{"labCount", "icon" });

		UIEventListener.Get (gameObject).onHover = onHoverItem;
	}

	void onHoverItem(GameObject go,bool isHover)
	{
		if (isHover) {
			// The offset places the tip relative to the row's world position.
			Proxy.descTipProxy.show (vo.commonItem, transform.position, new Vector3 (15, -20, 0));
		} else {
			Proxy.descTipProxy.hide();
		}
	}
	
	void Awake()
	{
		init ();
	}
	
	void OnEnable () 
	{
		// UserVo dispatches each applied item under its type's ToString name with the CommonItem
		// as e.data, so these five names cover every type this row can show.
		Model.eventManager.addEventListener (ITEM_TYPE.COIN.ToString (), new VelvitroEvent (onMoneyUpdate));
		Model.eventManager.addEventListener (ITEM_TYPE.GOLD.ToString (), new VelvitroEvent (onMoneyUpdate));
		Model.eventManager.addEventListener (ITEM_TYPE.DIAM.ToString (), new VelvitroEvent (onMoneyUpdate));
		Model.eventManager.addEventListener (ITEM_TYPE.ITEM.ToString (), new VelvitroEvent (onMoneyUpdate));
		Model.eventManager.addEventListener (ITEM_TYPE.SPAR.ToString (), new VelvitroEvent (onMoneyUpdate));
	}

	void OnDisable () 
	{
		Model.eventManager.removeEventListener (ITEM_TYPE.COIN.ToString (), new VelvitroEvent (onMoneyUpdate));
		Model.eventManager.removeEventListener (ITEM_TYPE.GOLD.ToString (), new VelvitroEvent (onMoneyUpdate));
		Model.eventManager.removeEventListener (ITEM_TYPE.DIAM.ToString (), new VelvitroEvent (onMoneyUpdate));
		Model.eventManager.removeEventListener (ITEM_TYPE.ITEM.ToString (), new VelvitroEvent (onMoneyUpdate));
		Model.eventManager.removeEventListener (ITEM_TYPE.SPAR.ToString (), new VelvitroEvent (onMoneyUpdate));
	}

	void onMoneyUpdate(GameEventArgs e)
	{
		CommonItem commonItem = e.data as CommonItem;
		// Both type and id must match, so a row for one ITEM entry ignores updates to other ITEM
		// entries.
		if (commonItem.ItemType == vo.commonItem.ItemType && commonItem.ItemId == vo.commonItem.ItemId) 
		{
			updateData (new UserMoneyItemVo (commonItem));
		}
	}

	public override void updateData (object data)
	{
		base.updateData (data);
		init ();
		vo = data as UserMoneyItemVo;
		// Null, or an object that is not a UserMoneyItemVo, hides the row instead of leaving old
		// text on screen.
		if (vo == null) {
			gameObject.SetActive (false);
			return;
		}
		gameObject.SetActive (true);

		labCount.text = vo.labCount;
		icon.spriteName = vo.icon;
	}
}
