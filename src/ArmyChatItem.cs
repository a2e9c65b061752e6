/*
 * List renderer for one army chat row. It holds four child views and shows only the one that
 * matches the row's info type. updateData can run before Awake, so it calls init itself.
 */
using protocol;
using UnityEngine;

public class ArmyChatItem : BaseItemRender
{
	private bool isInit;

	private ArmyChatItemVo vo;

	public ArmyChatInfoItem armyChatInfoItem;

	public LuckyBagItem luckyBagItem;

	public ArmyTipItem armyTip;

	public ArmyChatGoodItem armyChatGoodItem;

	public ArmyChatItem()
		: base()
	{
	}

	protected void init()
	{
		if (!isInit)
		{
			isInit = true;
			initItem();
		}
	}

	protected virtual void initItem()
	{
		Utils.addUIItemComponent(this, new string[4]
		{
			"armyChatInfoItem",
			"luckyBagItem",
			"armyTip",
			"armyChatGoodItem"
		}, string.Empty);
	}

	private void Awake()
	{
		init();
	}

	public override void updateData(object data)
	{
		base.updateData(data);
		init();
		vo = (data as ArmyChatItemVo);
		// Null data, or data of another type, hides the whole row.
		if (vo == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		base.gameObject.SetActive(true);
		// All four views are hidden first because the renderer is reused for rows of different
		// types. An unknown type leaves the row active but empty.
		armyChatInfoItem.hide();
		luckyBagItem.hide();
		armyTip.hide();
		armyChatGoodItem.hide();
		// Each info type draws its own row: chat line, red packet, guild notice or help request.
		if (vo.infoType == CHAT_INFO_TYPE.NORMAL_)
		{
			armyChatInfoItem.show(vo.armyChatInfoItemVo);
		}
		else if (vo.infoType == CHAT_INFO_TYPE.RED_BAG)
		{
			luckyBagItem.show(vo.luckyBagItemVo);
		}
		else if (vo.infoType == CHAT_INFO_TYPE.ARMY_SYSTEM)
		{
			armyTip.show(vo.armyTipItemVo);
		}
		else if (vo.infoType == CHAT_INFO_TYPE.ARMY_REQUEST)
		{
			armyChatGoodItem.show(vo.armyChatGoodItemVo);
		}
	}
}
