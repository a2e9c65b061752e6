/*
 * Shows the activity window with two grids: a tab list built from
 * Model.luckyActivityVo.commonQQAwardTabs and a reward list of the conditions whose Type equals
 * Proxy.weDuanProxy.selectedId. Awake binds the child widgets by name and gives each grid its
 * backing list. Each redraw clears and refills those lists, then flushes the grid. Opening the
 * window resets both scroll views, but a redraw after a claim keeps the tab list's scroll
 * position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 微端活动
/// </summary>
public class WeDuanView : UIBaseView
{
    public DataGroup activityGrid;

    public DataGroup infoGrid;

    //活动的滑动条
    public UIScrollView infoItems;

    public UIScrollView activityItems;

    public GameObject btnClose;

    public GameObject info;

    public GameObject activity;

	public GameObject webglUser;

	public GameObject btnDownload;

	//活动时间打开的背景图
	public UISprite bg;

	/// <summary>
	///活动数据
	/// </summary>
	public List<WDActivityRewardItemVo> activityList = new List<WDActivityRewardItemVo>();

    public List<WDActivityInfoItemVo> infoList = new List<WDActivityInfoItemVo>();

    void Awake()
    {
        // Each call looks up the named fields under the given child path; the last call, with an
        // empty path, binds direct children.
        Utils.setUiItemWithSameName(this, new string[] { "activityGrid" }, "activity/activityItems");
        Utils.setUiItemWithSameName(this, new string[] { "infoItems" }, "info");
		Utils.setUiItemWithSameName(this, new string[] { "btnDownload" }, "webglUser");
		Utils.setUiItemWithSameName(this, new string[] { "bg" }, "activityTime");
		Utils.setUiItemWithSameName(this, new string[] { "activityItems" }, "activity");
        Utils.setUiItemWithSameName(this, new string[] { "infoGrid" }, "info/infoItems");
		Utils.setUiItemWithSameName (this, new string[] { "btnClose","webglUser","activity","info"},"");
        infoGrid.init(infoList, typeof(WDActivityInfoItem));
        activityGrid.init(activityList, typeof(WDActivityRewardItem));
        UIEventListener.Get(btnClose).onClick = onClickBack;
		UIEventListener.Get(btnDownload).onClick = onClickDownload;
    }

	/// <summary>
	/// Opens a fixed download page through Application.OpenURL.
	/// </summary>
	void onClickDownload(GameObject go){
		Application.OpenURL("http://downloads.example/client/wd-down ");
	}

    public override void hide()
    {
        base.hide();
    }

    void onClickBack(GameObject go)
    {
        hide();
    }

    public override void show()
    {
        // The base show runs first, then the background sprite is set for the activity-time area
        // and the tabs and rewards are drawn from the model.
        base.show();
        showWhatNeedToShow();
        redraw();
    }

	/// <summary>
	/// Switches to the download panel by hiding the info and activity panels.
	/// </summary>
	void showWebGL(){
		info.SetActive (false);
		activity.SetActive (false);
		webglUser.SetActive (true);
	}


	public void showWhatNeedToShow(){
		bg.spriteName = "dating1";				//活动时间
	}


    public void redraw()
    {
        redrawActivityInfo();
        redrawActivityReward();
    }

    //领取奖励 回调
    public void redrawActivityRewardInfo()
    {
        // Uses redrawActivityInfo2, which skips ResetPosition, so after a claim the tab list keeps
        // its scroll position while the reward list is reset.
        redrawActivityInfo2();
        redrawActivityReward();
    }

    /// <summary>
    /// 重绘活动的标签信息
    /// </summary>
    public void redrawActivityInfo()
    {
        // Builds one WDActivityInfoItemVo per tab in model order, then returns the tab scroll view
        // to its start.
        infoList.Clear();
        for (int i = 0; i < Model.luckyActivityVo.commonQQAwardTabs.Count; i++)
        {
            infoList.Add(new WDActivityInfoItemVo(Model.luckyActivityVo.commonQQAwardTabs[i]));
        }
        infoGrid.flushData();
        infoItems.ResetPosition();
    }
    /// <summary>
    /// 重绘活动的标签信息
    /// </summary>
    public void redrawActivityInfo2()
    {
        infoList.Clear();
        for (int i = 0; i < Model.luckyActivityVo.commonQQAwardTabs.Count; i++)
        {
            infoList.Add(new WDActivityInfoItemVo(Model.luckyActivityVo.commonQQAwardTabs[i]));
        }
         infoGrid.flushData();
    }

    /// <summary>
    /// 重绘活动的奖励信息
    /// </summary>
    public void redrawActivityReward()
    {
        activityList.Clear();
        for (int i = 0; i < Model.luckyActivityVo.commonWeAwardConditions.Count; i++)
        {
            // Only conditions of the selected tab are kept; with selectedId 1, a condition whose
            // Type casts to 2 is skipped.
            if ((int)Model.luckyActivityVo.commonWeAwardConditions[i].Type != Proxy.weDuanProxy.selectedId) continue;
            activityList.Add(new WDActivityRewardItemVo(Model.luckyActivityVo.commonWeAwardConditions[i]));
        }
        activityGrid.flushData();
        activityItems.ResetPosition();
    }
}
