/*
 * Draws one help-request row in the army chat and handles taps on it. show stores the request
 * data, then fills two parallel layouts: one for an open request and one with a Get suffix for a
 * request the user can no longer help with. It turns on one of the two. onClickEmpty reads the
 * stored data and either fetches request info, opens a prompt that the item is missing, or sends a
 * help request. Both methods test the same four conditions, so the layout matches the tap branch
 * as long as the data has not changed since show.
 */
using protocol;
using UnityEngine;

public class ArmyChatGoodItem : MonoBehaviour
{
	public UILabel luckyBagName;

	public UILabel luckyBagTime;

	public UILabel cashTitle;

	public UILabel armyGoofLabel;

	public UILabel luckyBagNameGet;

	public UILabel luckyBagTimeGet;

	public UILabel cashTitleGet;

	public UILabel armyGoofLabelGet;

	public GameObject luckyBag;

	public GameObject luckyBagOpen;

	public GameObject armyGood;

	public GameObject armyGoodGet;

	public MailRewardItem GoodItem;

	public MailRewardItem GoodItemGet;

	/// <summary>
	/// Set by show and read by onClickEmpty, so a tap before the first show would find it null.
	/// </summary>
	private ArmyChatGoodItemVo vo;

	private bool isInit;

	public UISprite luckyBagBg;

	public UISprite armygoodProgress;

	public UISprite armygoodProgressGet;

	public UISprite bgIcon;

	public UISprite icon;

	public ArmyChatGoodItem()
		: base()
	{
	}

	protected void init()
	{
		// The guard keeps init to one run, whether it comes from Awake or elsewhere, so the
		// widgets are bound once.
		if (!this.isInit)
		{
			this.isInit = true;
			this.initItem();
			// Only the luckyBag object gets a handler, and assignment replaces any earlier onClick
			// delegate.
			UIEventListener.Get(this.luckyBag).onClick = new UIEventListener.VoidDelegate(this.onClickEmpty);
		}
	}

	private void onClickEmpty(GameObject go)
	{
		// The sender's display data is copied into the tip proxy before any branch, so every tap
		// path leaves it filled.
		Proxy.luckyBagTipProxy.headBox = this.vo.headBox;
		Proxy.luckyBagTipProxy.headImage = this.vo.headImage;
		Proxy.luckyBagTipProxy.LuckyBagname = this.vo.name;
		Proxy.luckyBagTipProxy.vipLevel = this.vo.vipLevel;
		Proxy.luckyBagTipProxy.selectedId = this.vo.id;
		Proxy.luckyBagTipProxy.goodId = this.vo.armyGoodID;
		// This is the closed case: the helper count has reached the value at VariableBaseMap key
		// 19, the user is already a helper, the request is the user's own, or
		// armyGoodRequestHelpNum is 10 or more. Then only request info is fetched; for example, 5
		// helpers of a 5 target sends ArmyRequestInfoRqst.
		if (this.vo.commonList.Count >= BaseData.VariableBaseMap[19].intValue || this.vo.commonList.Exists((CommonArmyRequestHelp x) => x.uid == Model.userVo.uid) || this.vo.uid == Model.userVo.uid || Proxy.armyProxy.armyGoodRequestHelpNum >= 10)
		{
			new ArmyRequestInfoRqst(this.vo.id).send();
		}
		else if (Model.userVo.getItemValue(ITEM_TYPE.ITEM, BaseData.ArmyGoodBaseMap[this.vo.armyGoodID].ActionToolId) <= 0)
		{
			// The user holds zero or fewer of the good's ActionToolId item, so the second tip view
			// opens with this request id instead of sending.
			Proxy.armyGood2TipProxy.selectedId = this.vo.id;
			Proxy.armyProxy.luckyBagId = this.vo.id;
			Proxy.armyGood2TipProxy.show();
		}
		else
		{
			// Stores which request is being helped before the help request goes out.
			Proxy.armyProxy.luckyBagId = this.vo.id;
			new ArmyRequestHelpRqst(this.vo.id).send();
		}
	}

	private void onClickLuckyBag(GameObject go)
	{
		Proxy.luckyBagTipProxy.headBox = this.vo.headBox;
		Proxy.luckyBagTipProxy.headImage = this.vo.headImage;
		Proxy.luckyBagTipProxy.LuckyBagname = this.vo.name;
		Proxy.luckyBagTipProxy.vipLevel = this.vo.vipLevel;
	}

	protected virtual void initItem()
	{
		// Each call pairs field names with the child path they are looked up under. The armyGood
		// and armyGoodGet subtrees hold same-shaped widgets, and the names with a Get suffix
		// belong to the second layout.
		Utils.setUiItemWithSameName(this, new string[10]
		{
			"cashNumber",
			"luckyBagName",
			"luckyBagRank",
			"luckyBagTime",
			"luckyBagOpen",
			"luckyBagBg",
			"luckyBagState",
			"cashTitle",
			"armyGoofLabel",
			"armygoodProgress"
		}, "luckyBag/armyGood");
		Utils.setUiItemWithSameName(this, new string[8]
		{
			"cashNumberGet",
			"luckyBagNameGet",
			"luckyBagRankGet",
			"luckyBagTimeGet",
			"luckyBagStateGet",
			"cashTitleGet",
			"armyGoofLabelGet",
			"armygoodProgressGet"
		}, "luckyBag/armyGoodGet");
		Utils.setUiItemWithSameName(this, new string[1]
		{
			"luckyBag"
		}, string.Empty);
		Utils.setUiItemWithSameName(this, new string[4]
		{
			"armyGood",
			"armyGoodGet",
			"luckyBagOpen",
			"luckyBagBg"
		}, "luckyBag");
		Utils.addUIItemComponent(this, new string[2]
		{
			"GoodItem",
			"GoodItemGet"
		}, "luckyBag");
		Utils.addUIItemComponent(this, new string[2]
		{
			"icon",
			"bgIcon"
		}, "luckyBag/GoodItem");
	}

	private void Awake()
	{
		this.init();
	}

	public void show(ArmyChatGoodItemVo vo)
	{
		this.vo = vo;
		// Activating first means that on a first activation Awake runs init before the fields
		// below are touched.
		base.gameObject.SetActive(true);
		// Both reward slots show the same item, the good's ActionToolId, so either layout displays
		// it.
		CommonItem commonItem = new CommonItem();
		commonItem.ItemType = ITEM_TYPE.ITEM;
		commonItem.ItemId = BaseData.ArmyGoodBaseMap[vo.armyGoodID].ActionToolId;
		GoodItem.updateData(new MailRewardItemVo(commonItem, 0));
		GoodItemGet.updateData(new MailRewardItemVo(commonItem, 0));
		luckyBagName.text = $"[{vo.name}]正在请求上交";
		cashTitle.text = BaseData.ActionToolBaseMap[BaseData.ArmyGoodBaseMap[vo.armyGoodID].ActionToolId].Name;
		cashTitleGet.text = BaseData.ActionToolBaseMap[BaseData.ArmyGoodBaseMap[vo.armyGoodID].ActionToolId].Name;
		armyGoofLabel.text = $"{vo.commonList.Count}/{BaseData.VariableBaseMap[19].intValue}";
		armyGoofLabelGet.text = $"{vo.commonList.Count}/{BaseData.VariableBaseMap[19].intValue}";
		// The fill is the ratio of helpers to the target; for example, 3 helpers of 5 gives 0.6.
		armygoodProgress.fillAmount = (float)vo.commonList.Count / (float)BaseData.VariableBaseMap[19].intValue;
		armygoodProgressGet.fillAmount = (float)vo.commonList.Count / (float)BaseData.VariableBaseMap[19].intValue;
		// dateline is negated throughout, so a past time arrives as a negative span. Up to one
		// hour shows minutes, and up to one minute shows seconds. Under a day shows whole hours,
		// and anything older shows whole days. For example, -1:30:00 has TotalHours -1.5 and
		// TotalDays -0.0625, so Hours -1 prints as 1 hour.
		if (-(vo.dateline.TotalHours) <= 1.0)
		{
			if (-(vo.dateline.TotalMinutes) <= 1.0)
			{
				// Adding one means Seconds 0 shows 1 and 30 seconds shows 31.
				luckyBagTime.text = $"{-vo.dateline.Seconds + 1}秒前";
			}
			else
			{
				luckyBagTime.text = $"{-vo.dateline.Minutes}分钟前";
			}
		}
		else if (-(vo.dateline.TotalDays) < 1.0)
		{
			luckyBagTime.text = $"{-vo.dateline.Hours}小时前";
		}
		else
		{
			luckyBagTime.text = $"{-vo.dateline.Days}天前";
		}
		luckyBagNameGet.text = $"[{vo.name}]正在请求上交";
		// The same time text goes into the second layout so both match whichever one is visible.
		if (-(vo.dateline.TotalHours) <= 1.0)
		{
			if (-(vo.dateline.TotalMinutes) <= 1.0)
			{
				luckyBagTimeGet.text = $"{-vo.dateline.Seconds + 1}秒前";
			}
			else
			{
				luckyBagTimeGet.text = $"{-vo.dateline.Minutes}分钟前";
			}
		}
		else if (-(vo.dateline.TotalDays) < 1.0)
		{
			luckyBagTimeGet.text = $"{-vo.dateline.Hours}小时前";
		}
		else
		{
			luckyBagTimeGet.text = $"{-vo.dateline.Days}天前";
		}
		// The position is reset on every show because ArmyChatItem reuses this object across rows.
		luckyBag.transform.localPosition = new Vector3(150f, 0f, 0f);
		// This must stay identical to the test in onClickEmpty. True shows the finished layout on
		// the goodGet background; false shows the open layout with luckyBagOpen visible.
		if (vo.commonList.Count >= BaseData.VariableBaseMap[19].intValue || vo.commonList.Exists((CommonArmyRequestHelp x) => x.uid == Model.userVo.uid) || vo.uid == Model.userVo.uid || Proxy.armyProxy.armyGoodRequestHelpNum >= 10)
		{
			GoodItem.gameObject.SetActive(false);
			GoodItemGet.gameObject.SetActive(true);
			luckyBagOpen.SetActive(false);
			luckyBagBg.spriteName = "goodGet";
			armyGood.SetActive(false);
			armyGoodGet.SetActive(true);
		}
		else
		{
			GoodItem.gameObject.SetActive(true);
			GoodItemGet.gameObject.SetActive(false);
			luckyBagOpen.SetActive(true);
			luckyBagBg.spriteName = "goodBg";
			armyGood.SetActive(true);
			armyGoodGet.SetActive(false);
		}
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
	}
}
