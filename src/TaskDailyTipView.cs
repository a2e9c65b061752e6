/*
 * Shows the daily task list and the weekly treasure boxes. show seeds taskDailyList from every
 * task in BaseData.DailyTaskBaseMap with no progress; redraw, called by TaskDailyTipProxy after
 * server responses, overlays server progress and claim state, rebuilds the sorted display copy,
 * then refreshes the number label, progress bar and box list. The grids are bound once in init to
 * taskDailyListCopy and treasureList, so redraws refill those same lists and call flushData.
 */
using System.Collections.Generic;

using UnityEngine;


public class TaskDailyTipView : UIBaseView
{

    public GameObject btnClose;
    public UIScrollView taskDailyItems;
    public DataGroup taskDailyGrid;
    public List<TaskDailyItemVo> taskDailyList = new List<TaskDailyItemVo>();//展示的每日任务
    public List<TaskDailyItemVo> taskDailyListCopy = new List<TaskDailyItemVo>();//展示的每日任务复制数据

    //宝箱
    public DataGroup treasureGrid;
    public List<TreasureItemVo> treasureList = new List<TreasureItemVo>();//宝箱列表

    public UILabel dailyTaskLabel;
    public UISprite progressSprite;
    private bool isInit;

    private void init()
    {
        if (isInit) return;
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "taskDailyGrid" }, "taskDailyItems");
        Utils.setUiItemWithSameName(this, new string[] { "btnClose", "taskDailyItems", "treasureGrid", "dailyTaskLabel", "progressSprite" }, string.Empty);
        // The grid is bound to the copy, not taskDailyList, so only the sorted list built in
        // redrawTaskDailyGrid is rendered.
        taskDailyGrid.init(taskDailyListCopy, typeof(TaskDailyItem));
        treasureGrid.init(treasureList, typeof(TreasureItem));

        UIEventListener.Get(btnClose).onClick = onClickBack;
    }

    /// <summary>
    /// click back
    /// </summary>
    /// <param name="go"></param>
    private void onClickBack(GameObject go)
    {
        Proxy.taskDailyTipProxy.hide();
    }

    void Awake()
    {
        init();

    }

    public override void show()
    {
        base.show();
        gameObject.SetActive(true);
        redrawInit();
    }

    /// <summary>
    /// Resets every task to progress 0 and unclaimed; server state appears only after a later
    /// redraw.
    /// </summary>
    private void redrawInit()
    {
        taskDailyList.Clear();      
        foreach (var item in BaseData.DailyTaskBaseMap.Values)
        {
            taskDailyList.Add(new TaskDailyItemVo(item.Id, 0,false));
        }
    }
    public void redraw()
    {
        redrawTaskDailyGrid();
        redrawNumLabel();
        redrawTreasure();
    }
    /// <summary>
    /// 刷新宝箱
    /// </summary>
    private void redrawTreasure()
    {
        treasureList.Clear();
        // One box per server weekly entry, in server order, each looking up its NeedActi from
        // WeekAwardBaseMap.
        for(int i=0; i<Proxy.taskDailyTipProxy.commonTaskWeeklyAc.list.Count;i++)
        {
            treasureList.Add(new TreasureItemVo(Proxy.taskDailyTipProxy.commonTaskWeeklyAc.list[i].id, Proxy.taskDailyTipProxy.commonTaskWeeklyAc.list[i].rewardState));
        }
        treasureGrid.flushData();
    }
    /// <summary>
    /// 刷新大数字和进度条
    /// </summary>
    private void redrawNumLabel()
    {
        dailyTaskLabel.text = Proxy.taskDailyTipProxy.ac.ToString();
        // Float division so the bar fills in fractions, e.g. ac 250 gives 0.5.
        progressSprite.fillAmount = ((float)Proxy.taskDailyTipProxy.ac / 500);
    }

    /// <summary>
    /// 刷新每日任务
    /// </summary>
    private void redrawTaskDailyGrid()
    {
        //服务器覆盖目前的数据 这是布局 
        if (Proxy.taskDailyTipProxy.commonTaskDailyList.Count != 0)
        {
            for (int i = 0; i < Proxy.taskDailyTipProxy.commonTaskDailyList.Count; i++)
            {
                // Server entries whose id is not among the seeded tasks are skipped.
                if (taskDailyList.Find(x => x.Id == Proxy.taskDailyTipProxy.commonTaskDailyList[i].id) == null)
                {
                    continue;
                }
                taskDailyList.Find(x=>x.Id == Proxy.taskDailyTipProxy.commonTaskDailyList[i].id).currentGoalNum = Proxy.taskDailyTipProxy.commonTaskDailyList[i].num;
                taskDailyList.Find(x => x.Id == Proxy.taskDailyTipProxy.commonTaskDailyList[i].id).rewardState = Proxy.taskDailyTipProxy.commonTaskDailyList[i].rewardState;
            }
          
        }
        // Three passes build the display order: completed but unclaimed first, then unfinished,
        // then claimed, each pass keeping taskDailyList order. Example: A done and unclaimed, B at
        // 2 of 5, C claimed gives A, B, C whatever their table order.
        taskDailyListCopy.Clear();
        //从数组头部依次添数据
        for (int i = 0; i < taskDailyList.Count; i++)
        {
            if (taskDailyList[i].currentGoalNum >= taskDailyList[i].ConditionNum&&!taskDailyList[i].rewardState )
            {
                // New vos are made so the rendered copy does not share objects with taskDailyList.
                taskDailyListCopy.Add(new TaskDailyItemVo(taskDailyList[i].Id, taskDailyList[i].currentGoalNum,taskDailyList[i].rewardState));
            }
        }
        for (int i = 0; i < taskDailyList.Count; i++)
        {
            if (taskDailyList[i].currentGoalNum < taskDailyList[i].ConditionNum && !taskDailyList[i].rewardState)
            {
                taskDailyListCopy.Add(new TaskDailyItemVo(taskDailyList[i].Id, taskDailyList[i].currentGoalNum, taskDailyList[i].rewardState));
            }
        }
        for (int i = 0; i < taskDailyList.Count; i++)
        {
            if (taskDailyList[i].rewardState)
            {
                taskDailyListCopy.Add(new TaskDailyItemVo(taskDailyList[i].Id, taskDailyList[i].currentGoalNum, taskDailyList[i].rewardState));
            }
        }
        taskDailyGrid.flushData();
        // Resets the scroll position after the list contents change.
        taskDailyItems.ResetPosition();
    }

}
