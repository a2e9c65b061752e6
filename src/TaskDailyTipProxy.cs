/*
 * Keeps the daily task and weekly activity state from the server and refreshes TaskDailyTipView
 * when it changes. init registers three message handlers: the list response replaces the task
 * list, the weekly box data and the total ac; the two reward responses apply the user update, pop
 * the reward tip when items were added, and redraw. TaskDailyItem and TreasureItem also write into
 * these fields when claiming.
 */
using protocol;
using System.Collections.Generic;

public class TaskDailyTipProxy : UIProxy<TaskDailyTipView>
{

    public List<CommonTaskDaily> commonTaskDailyList = new List<CommonTaskDaily>();
    public CommonTaskWeeklyAc commonTaskWeeklyAc = new CommonTaskWeeklyAc();
    /// <summary>
    /// Weekly activity total; read by the view's number label and progress bar and by TreasureItem
    /// to decide whether a box can be opened.
    /// </summary>
    public int ac;
    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(protocol.MSG.TaskDailyList, onTaskDailyListGet);
        MsgManager.Instance.addEventListener(protocol.MSG.TaskDailyReward, onTaskDailyRewardGet);
        MsgManager.Instance.addEventListener(protocol.MSG.TaskWeeklyAcReward, onTaskWeeklyAcRewardGet);
    }
    private void onTaskWeeklyAcRewardGet(GameEventArgs e)
    {
        TaskWeeklyAcRewardResponse response = (e.data as Message).response.taskWeeklyAcRewardResponse;
        Model.userVo.update(response.commonUpdate);
        if (response.commonUpdate != null && response.commonUpdate.addItemList != null && response.commonUpdate.addItemList.Count > 0)
        {
            Proxy.rewardTipProxy.updateReward(response.commonUpdate);
            Proxy.rewardTipProxy.show();
        }
        View.taskDailyTipView.redraw();
    }
    private void onTaskDailyRewardGet(GameEventArgs e)
    {
        TaskDailyRewardResponse response = (e.data as Message).response.taskDailyRewardResponse;
        Model.userVo.update(response.commonUpdate);
        if (response.commonUpdate != null && response.commonUpdate.addItemList != null && response.commonUpdate.addItemList.Count > 0)
        {
            Proxy.rewardTipProxy.updateReward(response.commonUpdate);
            Proxy.rewardTipProxy.show();
        }
        View.taskDailyTipView.redraw();
    }
    private void onTaskDailyListGet(GameEventArgs e)
    {
        commonTaskDailyList.Clear();
        TaskDailyListResponse response= (e.data as Message).response.taskDailyListResponse;
        commonTaskDailyList = response.list;
        commonTaskWeeklyAc = response.taskWeeklyAc;
        ac = response.taskWeeklyAc.ac;
        View.taskDailyTipView.redraw();
    }
    

}
