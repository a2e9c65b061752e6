/*
 * Drives the activity reward window from two server messages. The list response loads tabs and
 * conditions into Model.luckyActivityVo, sets selectedId to 1 and shows the view. The claim
 * response applies the user update, shows the reward tip and marks the condition matching
 * selectedSubId as taken. It then recomputes that tab's red point and redraws the view.
 */
using UnityEngine;
using protocol;

public class WeDuanProxy : UIProxy<WeDuanView>
{
    /// <summary>
    /// This value is compared with the int value of each tab and condition Type to pick what the
    /// view shows.
    /// </summary>
    public int selectedId = 0;      //选中的兑换按钮	

    public int selectedSubId = 0;

    public WeDuanProxy()
    {
    }

    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.ClientJsonGetWeAward, onLimitActionList);
        MsgManager.Instance.addEventListener(MSG.WeAwardReceive, onActionConditionAward);
    }

 
    //领取物品回调
    private void onActionConditionAward(GameEventArgs e)
    {
        WeAwardReceiveResponse response = (e.data as global::protocol.Message).response.WeAwardReceiveResponse;
        Model.userVo.update(response.commonUpdate);
        Proxy.rewardTipProxy.updateReward(response.commonUpdate);
        Proxy.rewardTipProxy.show();
        //领取后置为已领取   刷新红点状态true or false
        Model.luckyActivityVo.commonWeAwardConditions.Find(x => x.Id == selectedSubId).takeType = EXCLUSIVE_AWARD_TAKE_TYPE.TAKE;
        ResetRedTip();
        //刷新页签信息
        Proxy.weDuanProxy.view.redrawActivityRewardInfo();
    }

    //检查当前红点状态
    void ResetRedTip()
    {
        // The selected tab's red point is cleared, then set again if any condition of that type is
        // still CAN_TAKE; one TAKE plus one CAN_TAKE keeps it on.
        Model.luckyActivityVo.commonQQAwardTabs.Find(x => (int)x.Type == selectedId).redPoint = false;
        foreach (var item in Model.luckyActivityVo.commonWeAwardConditions)
        {
            if ((int)item.Type != selectedId) continue;
            if (item.takeType == EXCLUSIVE_AWARD_TAKE_TYPE.CAN_TAKE)
                Model.luckyActivityVo.commonQQAwardTabs.Find(x => (int)x.Type == selectedId).redPoint = true;
        }

    }

    /// <summary>
    /// 领取后 restart领奖界面
    /// </summary>
    public void redrawTheQQActivityView()
    {
        Proxy.weDuanProxy.view.redrawActivityRewardInfo();
    }


    //打开界面回调
    private void onLimitActionList(GameEventArgs e)
    {
        ClientJsonGetWeAwardResponse response = (e.data as global::protocol.Message).response.clientJsonGetWeAwardResponse;
        Model.luckyActivityVo.update(response.tabList);
        Model.luckyActivityVo.update(response.conditionList);

        // The model update runs before this check, so it happens even when both lists are empty,
        // and then the view is not shown.
        if (response.tabList.Count <= 0 && response.conditionList.Count <= 0)
        {
            Proxy.textTipProxy.addText("没有活动信息");
            return;
        }
        selectedId = 1;
        Proxy.weDuanProxy.view.show();
    }
}
