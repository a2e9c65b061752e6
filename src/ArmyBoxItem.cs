/*
 * Shows one weekly contribution reward box in a list and lets the player claim it. updateData
 * shows either the claimed mark or progress toward the box's threshold: box 1 counts from zero,
 * and box N counts from box N-1's NeedDevote up to its own. onClick applies the same threshold
 * before it sends the claim request.
 */
using UnityEngine;

public class ArmyBoxItem : BaseItemRender
{
	private bool isInit;

	private ArmyBoxItemVo vo;

	public UISprite itemBg;

	public UISprite gettedBg;

	public UISprite iconBg;

	public UILabel numJuling;

	public UILabel numProgress;

	public GameObject showSprite;

	protected void init()
	{
		// init runs once, whichever of Awake or updateData comes first; updateData can arrive
		// before Awake on an inactive object, so this binds the fields before they are used.
		if (this.isInit)
		{
			return;
		}
		this.isInit = true;
		this.initItem();
		UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.onClick);
	}

	private void onClick(GameObject go)
	{
		if (this.vo.id == 1)
		{
			// Box 1 can be claimed once weekDeviteValue reaches its NeedDevote. Any other box can
			// be claimed once the value has covered the whole span from the previous box's
			// threshold to its own.
			if (Model.armyVo.weekDeviteValue / BaseData.DevoteAwardBaseMap[this.vo.id].NeedDevote >= 1)
			{
				// boxId is stored on the proxy before the request is sent.
				Proxy.armyProxy.boxId = this.vo.id;
				new ArmyDevoteRewardRqst(this.vo.id).send();
			}
			else
			{
				Proxy.textTipProxy.addText("当前贡献度不足，无法领取");
			}
		}
		else if ((Model.armyVo.weekDeviteValue - BaseData.DevoteAwardBaseMap[this.vo.id - 1].NeedDevote) / (BaseData.DevoteAwardBaseMap[this.vo.id].NeedDevote - BaseData.DevoteAwardBaseMap[this.vo.id - 1].NeedDevote) >= 1)
		{
			Proxy.armyProxy.boxId = this.vo.id;
			new ArmyDevoteRewardRqst(this.vo.id).send();
		}
		else
		{
			Proxy.textTipProxy.addText("当前贡献度不足，无法领取");
		}
	}

	protected virtual void initItem()
	{
		Utils.setUiItemWithSameName(this, new string[]
		{
			"itemBg",
			"gettedBg",
			"numJuling",
			"numProgress",
			"iconBg",
			"showSprite"
		}, string.Empty);
	}

	private void Awake()
	{
		this.init();
	}

	public override void updateData(object data)
	{
		base.updateData(data);
		this.init();
		this.vo = (data as ArmyBoxItemVo);
		if (this.vo == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		base.gameObject.SetActive(true);
		// The sprite name follows the box id, so box 3 uses "armyGood3". All optional parts are
		// hidden first, and only the matching ones are shown again below.
		this.itemBg.spriteName = string.Format("armyGood{0}", this.vo.id);
		this.gettedBg.gameObject.SetActive(false);
		this.numJuling.gameObject.SetActive(false);
		this.numProgress.gameObject.SetActive(false);
		this.iconBg.gameObject.SetActive(false);
		this.showSprite.gameObject.SetActive(false);
		if (this.vo.id != 1)
		{
			if (this.vo.rewardState)
			{
				this.gettedBg.gameObject.SetActive(true);
			}
			else if (Model.armyVo.weekDeviteValue > BaseData.DevoteAwardBaseMap[this.vo.id - 1].NeedDevote)
			{
				this.numJuling.gameObject.SetActive(true);
				this.iconBg.gameObject.SetActive(true);
				this.numProgress.gameObject.SetActive(true);
				this.numJuling.text = BaseData.DevoteAwardBaseMap[this.vo.id].JunLing.ToString();
				if ((Model.armyVo.weekDeviteValue - BaseData.DevoteAwardBaseMap[this.vo.id - 1].NeedDevote) / (BaseData.DevoteAwardBaseMap[this.vo.id].NeedDevote - BaseData.DevoteAwardBaseMap[this.vo.id - 1].NeedDevote) >= 1)
				{
					this.numProgress.text = string.Format("完成度{0}%", 100);
					this.showSprite.gameObject.SetActive(true);
				}
				else
				{
					// With a previous threshold of 100, this threshold 300 and a value of 250, the
					// fraction is 150 / 200 = 0.75 and the label reads "完成度75.00%".
					this.numProgress.text = string.Format("完成度{0:N2}%", (float)(Model.armyVo.weekDeviteValue - BaseData.DevoteAwardBaseMap[this.vo.id - 1].NeedDevote) / (float)(BaseData.DevoteAwardBaseMap[this.vo.id].NeedDevote - BaseData.DevoteAwardBaseMap[this.vo.id - 1].NeedDevote) * 100f);
				}
			}
		}
		else if (this.vo.rewardState)
		{
			this.gettedBg.gameObject.SetActive(true);
		}
		else if (Model.armyVo.weekDeviteValue >= 0)
		{
			this.numJuling.gameObject.SetActive(true);
			this.iconBg.gameObject.SetActive(true);
			this.numProgress.gameObject.SetActive(true);
			this.numJuling.text = BaseData.DevoteAwardBaseMap[this.vo.id].JunLing.ToString();
			if (Model.armyVo.weekDeviteValue / BaseData.DevoteAwardBaseMap[this.vo.id].NeedDevote >= 1)
			{
				this.numProgress.text = string.Format("完成度{0}%", 100);
				this.showSprite.gameObject.SetActive(true);
			}
			else
			{
				float progress = (float)Model.armyVo.weekDeviteValue / (float)BaseData.DevoteAwardBaseMap[this.vo.id].NeedDevote;
				this.numProgress.text = string.Format("完成度{0:N2}%", progress * 100f);
			}
		}
	}
}
