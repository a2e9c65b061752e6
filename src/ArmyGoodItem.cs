/*
 * One row in the contribution list. updateData chooses the icon, caption, description and progress
 * from the good's base data by its Type, while a tap acts on the good's id. Display and tap
 * behaviour are keyed separately, so a change to one does not carry over to the other.
 */
using protocol;
using UnityEngine;

public class ArmyGoodItem : BaseItemRender
{
	private bool isInit;

	private ArmyGoodItemVo vo;

	public UISprite icon;

	public UISprite smallProgress;

	public UISprite armyIcon;

	public UISprite JunLingIcon;

	public UILabel bgLabel;

	public UILabel itemLabel;

	public UILabel revenuesLabel;

	public UILabel numLabel;

	public GameObject itemIcon;

	public GameObject revenuesBtn;

	public ArmyGoodItem()
		: base()
	{
	}

	protected void init()
	{
		if (!isInit)
		{
			isInit = true;
			initItem();
			UIEventListener.Get(revenuesBtn).onClick = onClick;
		}
	}

	private void onClick(GameObject go)
	{
		// Ids 1 and 2 open battle preparation with different battle types, ids 3 to 5 open the
		// send tip, and 6 and above send a devote request. The ranges do not overlap, so at most
		// one branch runs, and ids below 1 do nothing.
		Proxy.armyProxy.goodId = vo.id;
		if (vo.id == 1)
		{
			Model.battleVo.battleType = BATTLE_TYPE.ONE_VS_ALL;
			Proxy.battlePrepareProxy.show();
		}
		if (vo.id == 2)
		{
			Model.battleVo.battleType = BATTLE_TYPE.GRAB_BALL;
			Proxy.battlePrepareProxy.show();
		}
		if (vo.id > 2 && vo.id < 6)
		{
			Proxy.luckyBagSendTipProxy.show();
		}
		if (vo.id >= 6)
		{
			new ArmyDevoteSendRqst(vo.id).send();
		}
	}

	protected virtual void initItem()
	{
		Utils.setUiItemWithSameName(this, new string[5]
		{
			"armyIcon",
			"JunLingIcon",
			"bgLabel",
			"itemIcon",
			"revenuesBtn"
		}, string.Empty);
		Utils.setUiItemWithSameName(this, new string[2]
		{
			"icon",
			"numLabel"
		}, "itemIcon");
		Utils.setUiItemWithSameName(this, new string[1]
		{
			"revenuesLabel"
		}, "revenuesBtn");
		Utils.setUiItemWithSameName(this, new string[2]
		{
			"smallProgress",
			"itemLabel"
		}, "progress");
	}

	private void Awake()
	{
		init();
	}

	public override void updateData(object data)
	{
		base.updateData(data);
		init();
		vo = (data as ArmyGoodItemVo);
		if (vo == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		base.gameObject.SetActive(true);
		itemIcon.SetActive(false);
		armyIcon.gameObject.SetActive(false);
		JunLingIcon.gameObject.SetActive(false);
		// Types 5 and 6 show the item icon, Type 2 the army icon, and any other type the
		// JunLingIcon. All three are hidden first so only one shows.
		if (BaseData.ArmyGoodBaseMap[vo.id].Type == 5 || BaseData.ArmyGoodBaseMap[vo.id].Type == 6)
		{
			itemIcon.SetActive(true);
			revenuesLabel.text = "前往";
		}
		else if (BaseData.ArmyGoodBaseMap[vo.id].Type == 2)
		{
			armyIcon.gameObject.SetActive(true);
			// For example, ActionToolId 3 gives the sprite army_luckyBag3.
			armyIcon.spriteName = $"army_luckyBag{BaseData.ArmyGoodBaseMap[vo.id].ActionToolId}";
			revenuesLabel.text = "前往";
		}
		else
		{
			JunLingIcon.gameObject.SetActive(true);
			revenuesLabel.text = "上交";
		}
		bgLabel.text = $"每次+{BaseData.ArmyGoodBaseMap[vo.id].Devote}";
		// Types 5 and 6 replace the generic description with their own while keeping the Devote
		// amount.
		if (BaseData.ArmyGoodBaseMap[vo.id].Type == 5)
		{
			bgLabel.text = $"个人混战取得第1，每次+{BaseData.ArmyGoodBaseMap[vo.id].Devote}";
		}
		if (BaseData.ArmyGoodBaseMap[vo.id].Type == 6)
		{
			bgLabel.text = $"与家族成员一起组队并取得胜利，每次+{BaseData.ArmyGoodBaseMap[vo.id].Devote}";
		}
		// LimitNum -1 gives empty count text and a full bar. Otherwise, for example, num 2 of 5
		// shows 2/5 and fills 0.4.
		itemLabel.text = ((BaseData.ArmyGoodBaseMap[vo.id].LimitNum != -1) ? $"{vo.num}/{BaseData.ArmyGoodBaseMap[vo.id].LimitNum}" : $"{string.Empty}");
		smallProgress.fillAmount = ((BaseData.ArmyGoodBaseMap[vo.id].LimitNum != -1) ? ((float)vo.num / (float)BaseData.ArmyGoodBaseMap[vo.id].LimitNum) : 1f);
	}
}
