/*
 * Shows the room-mode lineup for a match. redraw fills one slot per group position from the
 * battle-prepare proxy's team list, picks one of four grids from the player and team counts, and
 * shows the robot button only to the leader. All four grids share userList, so a redraw fills it
 * once and flushes only the grid it turns on. init runs once, from Awake or show, and must come
 * before redraw because redraw uses the grids and button it binds. Adding a robot may first send a
 * team-create request, then waits for a team id before choosing a group.
 */
using protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * UI界面
 * 横版
 * */
public class BattlePrepareRoomOpen : MonoBehaviour
{
    /// <summary>
    /// show sets this to the config TeamNum, and redraw uses it as the number of slots in each
    /// group.
    /// </summary>
    public int startInt = 0;//代表谁是房主，从这个数开始加入
    /// <summary>
    /// Group chosen for the last robot request. It is kept between calls, so if no group qualifies
    /// the previous choice (0 at first) is sent again.
    /// </summary>
    public int robortIndex = 0;
    /// <summary>
    /// Slot data shared by all four grids. redraw refills it with one entry per slot, ordered by
    /// group and then by position.
    /// </summary>
    public List<BattlePrepareUserRoomItemVo> userList = new List<BattlePrepareUserRoomItemVo>();
    public DataGroup userGrid1;
    public DataGroup userGrid2;
    public DataGroup userGrid3;
    public DataGroup userGrid4;
    public GameObject btnAddRobertRed;
    //单列模式才有
    public UISprite vs;
    private bool isInit = false;//控制只初始化一次

    private void init()
    {
        if (this.isInit)
        {
            return;
        }
        this.isInit = true;
        // Binds the four grids from children under "user", then vs and the robot button by their
        // own names; the grids must be bound before the init calls below.
        Utils.setUiItemWithSameName(this, new string[]
        {
            "userGrid4",
            "userGrid1",
            "userGrid2",
            "userGrid3"
        }, "user");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "vs"
        }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[]
        {
            "btnAddRobertRed"
        }, string.Empty);
        // Each grid renders userList with BattlePrepareUserRoomItem. Only the grid that redraw
        // turns on is flushed.
        this.userGrid1.init(this.userList, typeof(BattlePrepareUserRoomItem));
        this.userGrid2.init(this.userList, typeof(BattlePrepareUserRoomItem));
        this.userGrid3.init(this.userList, typeof(BattlePrepareUserRoomItem));
        this.userGrid4.init(this.userList, typeof(BattlePrepareUserRoomItem));
        UIEventListener.Get(this.btnAddRobertRed).onClick = new UIEventListener.VoidDelegate(this.onClickRed);
    }

    private void Awake()
    {
        this.init();
    }

    #region 一键创建机器人
    /// <summary>
    /// 创建机器人
    /// </summary>
    /// <param name="go"></param>
    private void onClickRed(GameObject go)
    {
        // Clicks are ignored once matching has begun.
        if (Proxy.battlePrepareProxy.isBeginMatch)
        {
            return;
        }
        // With no team yet, a create request goes out first, and the coroutine below holds back
        // the robot request until the proxy has a team id.
        if (!Proxy.battlePrepareProxy.isCreatTeam)
        {
            Debug.Log("这个时候执行了创建队伍的操作");
            new TeamCreateRqst(Model.battleVo.battleType, Model.battleVo.teamType, Constant.Version).send();
        }
        StartCoroutine(waitForCreateTeamRed());
    }
    /// <summary>
    /// 因为有时候callback比较慢，所以这里应该等待他创建好局面之后在去创建
    /// </summary>
    /// <returns></returns>
    IEnumerator waitForCreateTeamRed()
    {
        // Blocks until teamId is set. If it is never set, no robot request is sent.
        yield return new WaitUntil(() => Proxy.battlePrepareProxy.teamId != 0);
        // Number of groups is PeoNum / TeamNum, the same group count that redraw lays out.
        int maxId = BaseData.OpenBaseMap[(int)Model.battleVo.battleType].PeoNum / BaseData.OpenBaseMap[(int)Model.battleVo.battleType].TeamNum;
        int num = 5;
        // Picks the group with the fewest members, counting robots; a tie goes to the lower group
        // id because the test is strict. Example with counts 2 and 1: group 1 sets robortIndex 1
        // and num 2, then group 2 sets robortIndex 2 and num 1, so the robot joins group 2. A
        // group with 5 or more members is never chosen.
        for (int i = 1; i <= maxId; i++)
        {
            robortIndex = Proxy.battlePrepareProxy.teamUserList.FindAll(x => x.user.tId == i).Count < num ? i : robortIndex;
            num = Proxy.battlePrepareProxy.teamUserList.FindAll(x => x.user.tId == i).Count < num ? Proxy.battlePrepareProxy.teamUserList.FindAll(x => x.user.tId == i).Count : num;
        }
        new TeamRobotAddRqst(robortIndex).send();
    }
    #endregion

    /// <summary>
    /// show对应排版
    /// </summary>
    public void show()
    {
        this.init();
        base.gameObject.SetActive(true);
        // The same TeamNum also goes to the proxy's startIndex.
        startInt = BaseData.OpenBaseMap[(int)Model.battleVo.battleType].TeamNum;
        Proxy.battlePrepareProxy.startIndex = BaseData.OpenBaseMap[(int)Model.battleVo.battleType].TeamNum;
        this.redraw();
    }
   
    /// <summary>
    /// 有的需要刷新两遍，在初始化的时候需要刷新一下，初始化完成之后在选择是否需要刷新
    /// </summary>
    public void redraw()
    {
        this.userList.Clear();
        // With no team data yet, a local one-member team is built with the current user as leader
        // at group 1, position 1. This lets the lineup and the leader-only button show before any
        // server reply.
        if (Proxy.battlePrepareProxy.teamUserList == null || Proxy.battlePrepareProxy.teamUserList.Count <= 0)
        {
            TeamUser teamuserone = new TeamUser();
            teamuserone.user = new TeamBattleUser();
            teamuserone.user.battleData = new BattleData();
            teamuserone.user.uid = Model.userVo.uid;
            teamuserone.user.battleData.name = Model.userVo.commonUser.name;
            teamuserone.user.battleData.headImage = Model.userVo.commonUser.headImage;
            teamuserone.user.battleData.headBoxId = Model.userVo.commonUser.headBoxId;
            teamuserone.user.battleData.level = Model.userVo.commonUser.level;
            teamuserone.user.pos = 1;
            teamuserone.user.tId = 1;
            teamuserone.isLeader = true;
            teamuserone.user.isRobot = false;
            Proxy.battlePrepareProxy.isLeader = true;
            Proxy.battlePrepareProxy.teamUserList = new List<TeamUser>();
            Proxy.battlePrepareProxy.teamUserList.Add(teamuserone);
        }
        else
        {
            // Relies on the current user's entry being in the list; if Find returns null, reading
            // isLeader throws.
            Proxy.battlePrepareProxy.isLeader = Proxy.battlePrepareProxy.teamUserList.Find(x => x.user.uid == Model.userVo.uid).isLeader;
        }

        // Example: PeoNum 4 and TeamNum 2 give 2 groups of 2 slots, so userList gets 4 entries in
        // the order (1,1), (1,2), (2,1), (2,2).
        int tid = BaseData.OpenBaseMap[(int)Model.battleVo.battleType].PeoNum / BaseData.OpenBaseMap[(int)Model.battleVo.battleType].TeamNum;
        for (int t = 1; t <= tid; t++)
        {
            for (int i = 0; i < startInt; i++)
            {
                if (Proxy.battlePrepareProxy.teamUserList != null && Proxy.battlePrepareProxy.teamUserList.Find(x => x.user.pos == i + 1 && x.user.tId == t) != null)
                {
                    // The current user's slot is built from local profile data (tool grid, decor
                    // skins) rather than the server's battle data. Other members use their
                    // TeamUser, and an unfilled slot becomes a placeholder that holds its group
                    // and position.
                    if (Proxy.battlePrepareProxy.teamUserList.Find(x => x.user.pos == i + 1 && x.user.tId == t).user.uid.Equals(Model.userVo.uid))
                    {
                        userList.Add(new BattlePrepareUserRoomItemVo(Model.userVo.uid, Model.userVo.commonUser, Model.userVo.commonToolGridList, Model.userVo.getBattleDecorSkins(), Proxy.battlePrepareProxy.isLeader));
                    }
                    else
                    {
                        userList.Add(new BattlePrepareUserRoomItemVo(Proxy.battlePrepareProxy.teamUserList.Find(x => x.user.pos == i + 1 && x.user.tId == t)));
                    }
                }
                else
                {
                    userList.Add(new BattlePrepareUserRoomItemVo(t, i + 1));
                }
            }
        }

        if (Proxy.battlePrepareProxy.teamUserList != null)
        {
            // The proxy keeps a copy of the team without robots.
            Proxy.battlePrepareProxy.teamUserListCopy = returnNoRobort(Proxy.battlePrepareProxy.teamUserList);
        }
       
        userGrid1.gameObject.SetActive(false);
        userGrid2.gameObject.SetActive(false);
        userGrid3.gameObject.SetActive(false);
        userGrid4.gameObject.SetActive(false);
        vs.gameObject.SetActive(true);
        // Packs both counts into one key as PeoNum*10+TeamNum; for example, 6 players with TeamNum
        // 3 give 63. A pair that matches no case leaves every grid hidden and vs shown.
        switch (BaseData.OpenBaseMap[(int)Model.battleVo.battleType].PeoNum * 10 + BaseData.OpenBaseMap[(int)Model.battleVo.battleType].TeamNum)
        {
            case 21:
                userGrid1.gameObject.SetActive(true);
                userGrid1.flushData();
                break;
            case 42:
                userGrid2.gameObject.SetActive(true);
                userGrid2.flushData();
                break;
            case 63:
                userGrid3.gameObject.SetActive(true);
                userGrid3.flushData();
                break;
            case 41:
                // Layout 41 is the only one that hides vs.
                vs.gameObject.SetActive(false);
                userGrid4.gameObject.SetActive(true);
                userGrid4.flushData();
                break;
            default:
                break;
        }
        redrawTheRobertBtn();

    }
    //返回除机器人以外的数据
    private List<TeamUser> returnNoRobort(List<TeamUser> list)
    {
        List<TeamUser> backList = new List<TeamUser>();
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].user.isRobot)
            {
                backList.Add(list[i]);
            }
        }
        return backList;
    }

    //是否展示按钮
    private void redrawTheRobertBtn()
    {
        btnAddRobertRed.SetActive(Proxy.battlePrepareProxy.isLeader);
    }

    /// <summary>
    /// hide刷新
    /// </summary>
    public void hide()
    {
        base.gameObject.SetActive(false);
    }
}
