/*
 * Renders one daily task row. TaskDailyItemVo copies a task's static fields from
 * BaseData.DailyTaskBaseMap and adds the progress and claim flag passed in;
 * TaskDailyItem.updateData derives isGet from progress and picks which of the claimed mark, claim
 * button, go button or unfinished mark to show. Claiming updates the shared TaskDailyTipProxy
 * state before sending the request, and the go button either opens battle preparation or requests
 * season info, then closes the task panel.
 */
using UnityEngine;

public class TaskDailyItemVo{ 
    public int Id;
    public string TaskName;
    public string TaskDesc;
    public int TaskType;
    public int ConditionNum;
    public int IsRepeat;
    public int TaskAward;
    public int Num;
    public int isgo;
    public int go_ui;
    public int Acti;
    public string QuDao;
    public int currentGoalNum;
    public bool rewardState;
    public bool isGet;


    /// <summary>
    /// id is used as the key into DailyTaskBaseMap for every static field; goalNum and rewardState
    /// come from the caller, which seeds them as 0 and false or from server data.
    /// </summary>
    public TaskDailyItemVo(int id, int goalNum,bool rewardState)
    {
        Id = id;
        TaskName = BaseData.DailyTaskBaseMap[id].TaskName;
        TaskDesc = BaseData.DailyTaskBaseMap[id].TaskDesc;
        TaskType = BaseData.DailyTaskBaseMap[id].TaskType;
        ConditionNum = BaseData.DailyTaskBaseMap[id].ConditionNum;
        TaskAward = BaseData.DailyTaskBaseMap[id].TaskAward;
        Num = BaseData.DailyTaskBaseMap[id].Num;
        isgo = BaseData.DailyTaskBaseMap[id].isgo;
        go_ui = BaseData.DailyTaskBaseMap[id].go_ui;
        Acti = BaseData.DailyTaskBaseMap[id].Acti;
        currentGoalNum = goalNum;
        this.rewardState = rewardState;
    }

}

public class TaskDailyItem : BaseItemRender {
    public UISprite getSprite;
    public UISprite rewardSprite;
    public UISprite rewardBigSprite;
    public UISprite rewardSprite2;
    public UILabel goldNumLabel;
    public UILabel goldNumLabel2;
    public UILabel titleLabel;
    public UILabel decLabel;
    public UILabel progressName;
    public GameObject btnGet;
    public GameObject btnGo;

    public TaskDailyItemVo vo;
    private bool isInit;

    /// <summary>
    /// Runs once: binds the named child widgets and the two button handlers; updateData calls it so
    /// binding is done before the first render.
    /// </summary>
    protected virtual void init()
    {
        if (isInit) {
            return;
        }

        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "getSprite", "rewardSprite", "rewardBigSprite", "goldNumLabel", "titleLabel", "decLabel", "btnGet", "btnGo", "rewardSprite2", "goldNumLabel2", "progressName" }, string.Empty);
        UIEventListener.Get(btnGet).onClick = onAchievementReward;
        UIEventListener.Get(btnGo).onClick = onGo;
    }

    /// <summary>
    /// Marks the matching server entry claimed and adds this task's Acti to the weekly total
    /// locally, then sends the claim; the reward response handler in TaskDailyTipProxy redraws the
    /// panel.
    /// </summary>
    private void onAchievementReward(GameObject go)
    {
        Proxy.taskDailyTipProxy.commonTaskDailyList.Find(x=>x.id ==vo.Id).rewardState=true;
        Proxy.taskDailyTipProxy.ac += vo.Acti;
        new TaskDailyRewardRqst(vo.Id).send();
    }
    private void onGo(GameObject go)
    {
        Debug.Log(vo.Id + "  " + vo.go_ui);
        // go_ui 1 and 2 open battle preparation in the given mode, 3 requests season info for the
        // current user and flags the rank proxy; other values only close the panel.
        switch (vo.go_ui)
        {
            case 1:
                enterPrepare(protocol.BATTLE_TYPE.ONE_VS_ALL);
                break;
            case 2:
                enterPrepare(protocol.BATTLE_TYPE.TWO_VS_TWO);
                break;
            case 3:
                new SeasonInfoRqst(Model.userVo.uid).send();
                Proxy.battleRankProxy.isRequest = true;
                break;
            default:
                break;
        }
        Proxy.taskDailyTipProxy.hide();
        
    }
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as TaskDailyItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
   
        // Example: progress 5 with ConditionNum 5 sets isGet true; progress 4 sets it false.
        if(vo.currentGoalNum>=vo.ConditionNum)
        {
            vo.isGet=true;
        }
        else if(vo.currentGoalNum < vo.ConditionNum)
        {
            vo.isGet=false;
        }

        titleLabel.text = vo.TaskName;
        decLabel.text = string.Format("{0}", vo.TaskDesc);
        // Example: 3 done of 5 shows 进度3/5.
        progressName.text = string.Format("进度{0}/{1}", vo.currentGoalNum, vo.ConditionNum);
        goldNumLabel.text = string.Format("X{0}", vo.Num);
        goldNumLabel2.text = string.Format("X{0}", vo.Acti);
        // Both reward sprites use the award id with an s_ prefix, e.g. TaskAward 3 gives s_3.
        rewardSprite.spriteName = string.Format("s_{0}", vo.TaskAward);
        rewardBigSprite.spriteName = string.Format("s_{0}", vo.TaskAward);
        //按钮的显示 完成已领取则显示已领取 完成未领取则显示领取按钮 未完成且跳转则显示跳转按钮 未完成且不跳转则显示未完成字样,领取后回调回来的就是True
        if (vo.rewardState)
        {
            getSprite.gameObject.SetActive(true);
            getSprite.spriteName = "get";
            btnGet.SetActive(false);
            btnGo.SetActive(false);
        }
        else if (vo.isGet)
        {
            btnGet.SetActive(true);
            btnGo.SetActive(false);
            getSprite.gameObject.SetActive(false);
        }
        else if (vo.isgo == 1)
        {
            btnGo.SetActive(true);
            btnGet.SetActive(false);
            getSprite.gameObject.SetActive(false);
        }
        else if (vo.isgo == 0)
        {
            // Reached only for isgo 0; for an unfinished, unclaimed task whose isgo is neither 0
            // nor 1 no branch runs and the previous visibility stays.
            getSprite.gameObject.SetActive(true);
            getSprite.spriteName = "unget";
            btnGet.SetActive(false);
            btnGo.SetActive(false);
        }
    }

    /// <summary>
    /// Sets a normal team type and the chosen battle mode on Model.battleVo, then shows the battle
    /// prepare panel.
    /// </summary>
    public void enterPrepare(protocol.BATTLE_TYPE battleType)
    {
        Model.battleVo.teamType = protocol.TEAM_TYPE.NORMAL__;
        Model.battleVo.battleType = battleType;
        Proxy.battlePrepareProxy.show();
    }

}
