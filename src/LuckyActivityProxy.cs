/*
 * Handles the three server replies for the limited-time activity window and keeps selectedId and
 * selectedSubId, which the list rows set before sending requests. The activity list reply fills
 * Model.luckyActivityVo and opens the view. The condition list reply replaces the conditions for
 * the chosen activity. The award reply raises the claimed count, recomputes the red dot and
 * redraws.
 */
using UnityEngine;
using protocol;

public class LuckyActivityProxy : UIProxy<LuckyActivityView>
{
	public int selectedId;//选中的活动ID
	public int selectedSubId;//选中的奖励subid
	
	protected override void init ()
	{
		base.init ();
		MsgManager.Instance.addEventListener(MSG.LimitActionList, onLimitActionList);
		MsgManager.Instance.addEventListener(MSG.ActionConditionList, onActionConditionList);
		MsgManager.Instance.addEventListener(MSG.ActionConditionAward, onActionConditionAward);
	}
	
	private void onActionConditionAward(GameEventArgs e)
	{
		var response=(e.data as protocol.Message).response.actionConditionAwardResponse;
		Model.userVo.update(response.commonUpdate);
		Proxy.rewardTipProxy.updateReward(response.commonUpdate);
		Proxy.rewardTipProxy.show();
		// Finds the condition by the subId stored when the get button was pressed. The local count
		// is raised so the row shows its new state without a refetch.
		Model.luckyActivityVo.commonActionConditions.Find(x=> x.subId==selectedSubId).curTakeNum++;

		ResetRedTip();

		Proxy.luckyActivityProxy.view.redrawActivityRewardInfo();
	}

	private void ResetRedTip()
	{
		// The dot is cleared, then set again if any exchange condition (type 14) has a limit above
		// zero and the user holds at least costNum of the cost item. It is also set if any other
		// condition is not fully taken and its progress exactly equals its target.
		Model.luckyActivityVo.commonLimitActions.Find(x =>x.actId == selectedId).redPoint = false;
		foreach (CommonActionCondition item in Model.luckyActivityVo.commonActionConditions)
		{
			if (item.conditionType == 14)
			{
				if (item.takeLimit > 0 &&
					Model.userVo.getItemValue(item.costType, item.costId) >= item.costNum)
				{
					Model.luckyActivityVo.commonLimitActions.Find(x => x.actId == selectedId).redPoint = true;
				}
			}
			else if (!item.curTakeNum.Equals(item.takeLimit))
			{
				if (item.curConNum.Equals(item.conNum))
				{
					Model.luckyActivityVo.commonLimitActions.Find(x =>x.actId == selectedId).redPoint = true;
				}
			}
		}
	}

	private void onActionConditionList(GameEventArgs e)
	{
		var response=(e.data as protocol.Message).response.actionConditionListResponse;
		Model.luckyActivityVo.update(response.actionConditionList);
		Proxy.luckyActivityProxy.view.activityLabel.text=Model.luckyActivityVo.commonLimitActions.Find(x =>x.actId == selectedId).desc;
		Proxy.luckyActivityProxy.view.redrawActivityRewardInfo();
	}

	private void onLimitActionList(GameEventArgs e)
	{
		var response=(e.data as protocol.Message).response.limitActionListResponse;
		Model.luckyActivityVo.update(response.actionConditionList);
		Model.luckyActivityVo.update(response.limitActionList);
		// A tip is shown and the window left closed only when both lists are empty. The model has
		// already been updated either way.
		if(response.limitActionList.Count<=0 && response.actionConditionList.Count<=0)
		{
			Proxy.textTipProxy.addText("没有活动信息");
			return;
		}
		// The server's choice becomes the selection, so the matching info row is highlighted and
		// writes the dates.
		selectedId=response.selectedId;
		Proxy.luckyActivityProxy.view.activityLabel.text=response.limitActionList[0].desc;
		Proxy.luckyActivityProxy.show();
	}
}
