/*
 * Renders one reward condition of the selected activity. ActivityRewardItemVo copies a
 * CommonActionCondition and turns its cost fields into a CommonItem. ActivityRewardItem picks a
 * state from the take and progress counters, builds the title text, and fills a reward grid. Its
 * go button opens battle preparation for a mode chosen from the condition type. Its get button
 * sends the award request after storing actId and subId in luckyActivityProxy, whose award handler
 * needs them to find the condition to update.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class ActivityRewardItemVo
{
	public int actId;
	public int conditionId;
	public int subId;
	public int conditionType;
	public int conNum;
	public int conNum2;
	public int costId;
	public int costNum;

	public int takeLimit;
	public int curConNum;
	public int curTakeNum;
	public string tips;
	public List<CommonItem> commonItems=new List<CommonItem>();
	public CommonItem costItem=new CommonItem();
	public ActivityRewardItemVo(CommonActionCondition commonActionCondition)
	{
		actId=commonActionCondition.actId;
		conditionId=commonActionCondition.conditionId;
		subId=commonActionCondition.subId;
		conditionType=commonActionCondition.conditionType;
		conNum=commonActionCondition.conNum;
		conNum2=commonActionCondition.conNum2;
		costId=commonActionCondition.costId;
		costNum=commonActionCondition.costNum;
		
		takeLimit=commonActionCondition.takeLimit;
		curConNum=commonActionCondition.curConNum;
		curTakeNum=commonActionCondition.curTakeNum;
		tips=commonActionCondition.tips;
		commonItems=commonActionCondition.list;

		// costItem is built here so that redrawMailRewardGrid can test ItemNum > 0 to switch into
		// exchange mode.
		costItem.ItemType = commonActionCondition.costType;
		costItem.ItemId = commonActionCondition.costId;
		costItem.ItemNum= commonActionCondition.costNum;
	}
}

public class ActivityRewardItem : BaseItemRender
{
	public UISprite getSprite;
	public UISprite exchangeTip;
	public UILabel titleLabel;
	public UILabel btnGetLabel;
	public UILabel titleGetLabel;
	public UILabel unGetLabel;
	public GameObject btnGet;
	public GameObject unGet;
	public GameObject btnGo;
	public ActivityRewardItemVo vo;	
	public DataGroup rwardGroup;
	public MailRewardItem costRewardItem;
	
	private bool isInit=false;
	/// <summary>
	/// This backing list is bound to rwardGroup in init. It is cleared and refilled on each redraw,
	/// then flushed.
	/// </summary>
	public List<MailRewardItemVo> mailRewarfList = new List<MailRewardItemVo>();
	
	
	protected virtual void init()
	{
		if(isInit){return;}
		isInit=true;
		Utils.setUiItemWithSameName(this, new string[]
			{
				"getSprite",
				"rwardGroup",
				"titleLabel",
				"btnGet",
				"exchangeTip",
				"titleGetLabel",
				"unGet",
				"btnGo"
			}, string.Empty);
		
		// These labels are looked up under their button objects, so the names resolve relative to
		// btnGet and unGet.
		Utils.setUiItemWithSameName(this, new string[]
			{
				"btnGetLabel"
			}, "btnGet");
		
		Utils.setUiItemWithSameName(this, new string[]
			{
				"unGetLabel"
			}, "unGet");
		Utils.addUIItemComponent(this,new string[]{"costRewardItem"},string.Empty);
		UIEventListener.Get(btnGet).onClick=onAchievementReward;
		UIEventListener.Get(btnGo).onClick=onClickGo;
		rwardGroup.init(mailRewarfList,typeof(MailRewardItem));
	}
	
	private void onClickGo(GameObject go)
	{
		if(!isBattleOpen()){return;}
		// Condition types 2, 3 and 4 all go to the GRAB_BALL mode. Any other type uses conNum2 as
		// the battle type.
		if(vo.conditionType==2 || vo.conditionType==4 || vo.conditionType==3)
		{
			enterPrepare(BATTLE_TYPE.GRAB_BALL);
		}else
		{
			enterPrepare((BATTLE_TYPE)vo.conNum2);
		}
		// The activity window closes only after preparation is opened, and stays open when the
		// level check fails.
		Proxy.luckyActivityProxy.hide();
	}
	
	protected bool isBattleOpen()
	{
		OpenBaseVo battleOpen;
		// This must match onClickGo: types 2, 3 and 4 check open entry 7, and other types check
		// the entry keyed by conNum2.
		if(vo.conditionType==2 || vo.conditionType==4 || vo.conditionType==3)
		{
			battleOpen=BaseData.OpenBaseMap[7];
		}else
		{
			battleOpen=BaseData.OpenBaseMap[vo.conNum2];
		}
		// Below the required level, a tip naming that level is shown and false stops the
		// navigation.
		if (Model.userVo.commonUser.level < battleOpen.Lv)
		{
			Proxy.textTipProxy.addText(string.Format("{0}级开启",battleOpen.Lv));
			return false;
		}
		return true;
	}

	public void enterPrepare(BATTLE_TYPE battleType)
	{
		Model.battleVo.teamType=TEAM_TYPE.NORMAL__;
		Model.battleVo.battleType=battleType;
		Proxy.battlePrepareProxy.show();
	}
	
	private void onAchievementReward(GameObject go)
	{
		// Both ids are stored before sending so the award response can increment curTakeNum on the
		// condition with this subId and recompute the red point for this actId.
		Proxy.luckyActivityProxy.selectedSubId=vo.subId;
		Proxy.luckyActivityProxy.selectedId=vo.actId;
		new ActionConditionAwardRqst(vo.actId,vo.subId).send();
	}
	
	public override void updateData (object data)
	{
		base.updateData (data);
		init();
		vo=data as ActivityRewardItemVo;
		if(vo==null)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		
		titleLabel.text=switchCondition(vo.conditionType,vo.conNum,vo.conNum2,vo.curConNum);
		// All four state widgets are hidden first, and exactly one of them is shown by the
		// branches below.
		btnGet.SetActive(false);
		getSprite.gameObject.SetActive(false);
		unGet.gameObject.SetActive(false);
		btnGo.gameObject.SetActive(false);
		// Exhausted takes win over progress. For example, takeLimit 1 with curTakeNum 1 shows the
		// claimed sprite whatever curConNum is.
		if(vo.curTakeNum>=vo.takeLimit)
		{
			getSprite.gameObject.SetActive(true);
			getSprite.spriteName="get";
		}else
		{
			if(vo.curConNum<vo.conNum)
			{
				// Unmet conditions of types 8, 2, 4 and 3 offer a go button. Other types show a
				// not-achieved label.
				if(vo.conditionType==8 || vo.conditionType==2 || vo.conditionType==4 || vo.conditionType==3)
				{
					btnGo.SetActive(true);
				}else
				{
					unGet.gameObject.SetActive(true);
					unGetLabel.text="未达成";
				}
			}else if(vo.curConNum>=vo.conNum)
			{
				btnGet.SetActive(true);
			}
		}
		redrawMailRewardGrid();
	}
	
	private void redrawMailRewardGrid()
	{
		mailRewarfList.Clear();
		exchangeTip.gameObject.SetActive(false);
		// A positive cost count means exchange mode. The button reads exchange, and the remaining
		// count is takeLimit - curTakeNum (limit 5, taken 2 shows 3). The reward grid also moves
		// right to leave room for the cost item.
		if(vo.costItem.ItemNum>0)
		{
			btnGetLabel.text="兑换";
			titleGetLabel.text=string.Format("[ffffff]剩余兑换次数：[-][00b221]{0}[-][ffffff]次[-]",vo.takeLimit-vo.curTakeNum);
			rwardGroup.gameObject.transform.localPosition = new Vector3(-111.8f, -8f);
			exchangeTip.gameObject.SetActive(true);
			costRewardItem.updateData(new MailRewardItemVo(vo.costItem, vo.costItem.ItemNum));
		}else
		{
			btnGetLabel.text="领取奖励";
			titleGetLabel.text=string.Empty;
			costRewardItem.updateData(null);
			rwardGroup.gameObject.transform.localPosition = new Vector3(-269.7f, -8f);
		}
		for (int i = 0; i < vo.commonItems.Count; i++)
		{
			mailRewarfList.Add(new MailRewardItemVo(vo.commonItems[i], vo.commonItems[i].ItemNum));
		}
		// flushData redraws the grid from mailRewarfList, so the list must be filled first.
		rwardGroup.flushData();
	}

	public string switchCondition(int condition,int ConNum,int ConNum2,int CurConNum)
	{
		string bg;
		// The count takes one color once CurConNum reaches ConNum and another color before that.
		// Each text shows current/target, so CurConNum 3 and ConNum 5 give 3/5.
		if(CurConNum>= ConNum)
		{
			bg="3cff00";
		}else
		{
			bg="ff3939";
		}
		switch(condition)
		{
		case 1:
			return string.Format("[ffffff]连续登陆[-][{2}]{1}/{0}[-][ffffff]天[-]",ConNum,CurConNum,bg);
		case 2:
			return string.Format("[ffffff]与好友进行[-][{2}]{1}/{0}[-][ffffff]次战斗[-]",ConNum,CurConNum,bg);
		case 3:
			return string.Format("[ffffff]与[-][{2}]{1}/{0}[-][ffffff]名好友进行战斗",ConNum,CurConNum,bg);
		case 4:
			return string.Format("[ffffff]与家族成员进行[-][{2}]{1}/{0}[-][ffffff]次战斗",ConNum,CurConNum,bg);
		case 5:
			return string.Format("[ffffff]与[-][{2}]{1}/{0}[-][ffffff]名军队成员进行战斗",ConNum,CurConNum,bg);
		case 6:
			return string.Format("[ffffff]累计充值[-][{2}]{1}/{0}[-][ffffff]元人民币",ConNum,CurConNum,bg);
		case 7:
			return string.Format("[ffffff]累计消耗[-][{2}]{1}/{0}[-][ffffff]钻石",ConNum,CurConNum,bg);
		case 8:
			// Types 8 and 9 name the mode or hero looked up by ConNum2. Type 14 has no counter,
			// and unknown types yield an empty title.
			return string.Format("[ffffff]累计参加{3}[-][{2}]{1}/{0}[-][ffffff]场",ConNum,CurConNum,bg,BaseData.OpenBaseMap[ConNum2].Name);
		case 9:
			return string.Format("[ffffff]累计使用{3}[-][{2}]{1}/{0}[-][ffffff]场",ConNum,CurConNum,bg,BaseData.HeroBaseMap[ConNum2].Name);
		case 10:
			return string.Format("[ffffff]累计参与卡牌抽奖[-][{2}]{1}/{0}[-][ffffff]次",ConNum,CurConNum,bg);
		case 11:
			return string.Format("[ffffff]累计参与英雄转盘[-][{2}]{1}/{0}[-][ffffff]次",ConNum,CurConNum,bg);
		case 12:
			return string.Format("[ffffff]本周首次单次充值[-][{2}]{1}/{0}[-][ffffff]元以上",ConNum,CurConNum,bg);
		case 13:
			return string.Format("[ffffff]本日首次单次充值[-][{2}]{1}/{0}[-][ffffff]元以上",ConNum,CurConNum,bg);
		case 14:
			return string.Format("[ffffff]消耗道具兑换[-]");
		default:
			return string.Empty;
		}
	}
}
