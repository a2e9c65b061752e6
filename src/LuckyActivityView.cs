/*
 * Window that lists activities on one side and the selected activity's reward conditions on the
 * other. Both grids are bound in Awake to lists that each redraw rebuilds from
 * Model.luckyActivityVo before flushing. show uses redraw, which also scrolls both lists back to
 * the start. The proxy's reply handlers use redrawActivityRewardInfo, which leaves the activity
 * list's scroll position where it is.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class LuckyActivityView : UIBaseView
{
	public UILabel timeLabel;
	public UILabel activityLabel;
	public DataGroup activityGrid;
	public DataGroup infoGrid;
	public UIScrollView infoItems;
	public UIScrollView activityItems;
	public GameObject btnClose;
	public List<ActivityRewardItemVo> activityList=new List<ActivityRewardItemVo>();
	public List<ActivityInfoItemVo> infoList=new List<ActivityInfoItemVo>();
	private void Awake()
	{
		// Grids are found under their scroll views, so the paths include the parent names.
		Utils.setUiItemWithSameName(this,new string[]{"activityGrid"},"activity/activityItems");
		Utils.setUiItemWithSameName(this,new string[]{"infoItems"},"info");
		Utils.setUiItemWithSameName(this,new string[]{"activityItems"},"activity");
		Utils.setUiItemWithSameName(this,new string[]{"infoGrid"},"info/infoItems");
		Utils.setUiItemWithSameName(this,new string[]{"btnClose","activityLabel"},string.Empty);
		Utils.setUiItemWithSameName(this,new string[]{"timeLabel"},"activityTime");

		// The grids are bound to these list instances, and each redraw clears and refills them in
		// place.
		infoGrid.init(infoList,typeof(ActivityInfoItem));
		activityGrid.init(activityList,typeof(ActivityRewardItem));
		UIEventListener.Get(btnClose).onClick=onClickBack;
	}

	public override void hide()
	{
		base.hide();
	}
	
	private void onClickBack(GameObject go)
	{
		hide();
	}
	
	public override void show()
	{
		base.show();
		redraw();
	}
	
	public void redraw()
	{
		redrawActivityInfo();
		redrawActivityReward();
	}
	
	public void redrawActivityRewardInfo()
	{
		// Rebuilding the info rows also rewrites timeLabel, because the selected row sets it in
		// its updateData.
		redrawActivityInfo2();
		redrawActivityReward();
	}
	
	public void redrawActivityInfo()
	{
		infoList.Clear();
		for (int i = 0; i < Model.luckyActivityVo.commonLimitActions.Count; i++)
		{
			infoList.Add(new ActivityInfoItemVo(Model.luckyActivityVo.commonLimitActions[i]));
		}
		infoGrid.flushData();
		infoItems.ResetPosition();
	}
	
	public void redrawActivityInfo2()
	{
		infoList.Clear();
		for (int i = 0; i < Model.luckyActivityVo.commonLimitActions.Count; i++)
		{
			infoList.Add(new ActivityInfoItemVo(Model.luckyActivityVo.commonLimitActions[i]));
		}
		infoGrid.flushData();
	}

	public void redrawActivityReward()
	{
		activityList.Clear();
		for (int i = 0; i < Model.luckyActivityVo.commonActionConditions.Count; i++)
		{
			activityList.Add(new ActivityRewardItemVo(Model.luckyActivityVo.commonActionConditions[i]));
		}
		activityGrid.flushData();
		activityItems.ResetPosition();
	}
}
