/*
 * Drives the battle preparation screen. show resets the auto-ready countdown, chat and guide,
 * clears the match flags, then redraws: DIY teams go to the room-mode lineup, and other types fill
 * one grid with the local user first and empty slots up to the team size. The bottom area shows
 * start to the leader or a player with no team list. Everyone else sees either a ready marker or a
 * prepare button with a countdown that sends ready at zero. A start waits in a coroutine for a
 * team id, guarded by isBeginMatch and the stored handle, and hide stops both coroutines.
 */
using protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattlePrepareView : ModuleBaseView
{
    public BattlePrepareChatPanel battlePrepareChatPanel;
    public BattlePrepareChatSimplePanel battlePrepareChatSimplePanel;

    public UILabel timeLabel; //倒计时时间
    public GameObject btnStart;
    public GameObject btnBack;
    public GameObject newTip;
    public GameObject user;
    public GameObject readyPrepare;
    public GameObject btnPrepare;
    public GameObject btnChat;
    public DataGroup userGrid;
    public UISprite personal;
    public BattlePrepareRoomOpen RoomOpen;
    public UISprite vs;
    /// <summary>
    /// Set by OnGUI when Return is pressed and consumed in Update.
    /// </summary>
    private bool isSetChat;
    /// <summary>
    /// Slot count for the hero grid, taken from TeamNum.
    /// </summary>
    private int needCount;
    /// <summary>
    /// Seconds left before automatic ready. Only show resets it to 10; restarting the countdown
    /// does not.
    /// </summary>
    private int countTimeTIp;    //自动准备倒计时时间
    /// <summary>
    /// Non-null while a start is waiting for the team id; onClickStart refuses a second start while
    /// it is set.
    /// </summary>
    private Coroutine waitCreateTeamCoroutine;
    public List<BattlePrepareUserItemVo> userList = new List<BattlePrepareUserItemVo>();

    private void Awake()
    {
        // Adds the chat panels and room lineup as components, then binds buttons and labels.
        // timeLabel is looked up under btnPrepare.
        Utils.addUIItemComponent(this, new string[]
        {
            "battlePrepareChatPanel",//聊天框
            "battlePrepareChatSimplePanel",//聊天框
            "RoomOpen"//新开房间显示模式
        }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[]
        {
            "btnBack",//返回
            "btnStart",
            "vs",
            "newTip",
            "user",
            "readyPrepare",
            "btnPrepare",
            "btnChat"
        }

        , string.Empty);
        Utils.setUiItemWithSameName(this, new string[]
        {
            "userGrid"
        }, "user");
        Utils.setUiItemWithSameName(this, new string[]
        {
            "personal"//底部文字
        }, "currentModel");

        Utils.setUiItemWithSameName(this, new string[]
        {
            "timeLabel"//底部文字
        }, "btnPrepare");//倒计时时间
        // userGrid renders userList with BattlePrepareUserItem.
        this.userGrid.init(this.userList, typeof(BattlePrepareUserItem));
        UIEventListener.Get(this.btnBack).onClick = new UIEventListener.VoidDelegate(this.onClickBack);
        UIEventListener.Get(this.btnStart).onClick = new UIEventListener.VoidDelegate(this.onClickStart);
        UIEventListener.Get(btnPrepare).onClick = new UIEventListener.VoidDelegate(this.onClickPrepare);
        UIEventListener.Get(btnChat).onClick = new UIEventListener.VoidDelegate(this.onClickChat);
    }

    /// <summary>
    /// 点击已经准备
    /// </summary>
    /// <param name="go"></param>
    private void onClickPrepare(GameObject go)
    {
        // Stopping the countdown by name works here because it is always started by name.
        new BaseRqst(MSG.TeamReady).send();
        StopCoroutine("delayCountdown");
        timeLabel.text = string.Empty;
    }

    /// <summary>
    /// 点击聊天框
    /// </summary>
    /// <param name="go"></param>
    private void onClickChat(GameObject go)
    {
        Proxy.battlePrepareProxy.changeChat();
    }

    /// <summary>
    /// 退出队伍
    /// </summary>
    /// <param name="go"></param>
    private void onClickBack(GameObject go)
    {
        // If the server knows the team, an exit request is sent; otherwise only the local list is
        // cleared. The screen hides either way.
        Proxy.battlePrepareProxy.isSelfExit = true;
        if (Proxy.battlePrepareProxy.isCreatTeam)
        {
            new BaseRqst(MSG.TeamExit).send();
        }
        else
        {
            if (Proxy.battlePrepareProxy.teamUserList != null)
            {
                Proxy.battlePrepareProxy.teamUserList.Clear();
            }
        }
        Proxy.battlePrepareProxy.hide();
    }

    public void StopWaitForCreatTeam()
    {
        // Stops the stored waitForCreateTeam, if one is running.
        if (waitCreateTeamCoroutine != null)
        {
            this.StopCoroutine(waitCreateTeamCoroutine);
            waitCreateTeamCoroutine = null;
        }
    }

    private void onClickStart(GameObject go)
    {
        // A DIY team needs both sides to have members; otherwise a tip is shown and nothing is
        // sent.
        if (Model.battleVo.teamType == TEAM_TYPE.DIY)
        {
            if (Proxy.battlePrepareProxy.teamUsers1 == null || Proxy.battlePrepareProxy.teamUsers2 == null || Proxy.battlePrepareProxy.teamUsers1.Count <= 0
                || Proxy.battlePrepareProxy.teamUsers2.Count <= 0)
            {
                Proxy.textTipProxy.addText("队伍人数不足");
                return;
            }
        }
        if (Proxy.battlePrepareProxy.teamUserList != null)
        {
            // Any member who is neither ready nor leader blocks the start.
            if (Proxy.battlePrepareProxy.teamUserList.Find(x => !x.isReady && !x.isLeader) != null)
            {
                Proxy.textTipProxy.addText("所有玩家必须处于准备状态");
                return;
            }
        }
        // Prevents a second start while matching is under way or a previous start is still
        // waiting.
        if (Proxy.battlePrepareProxy.isBeginMatch || waitCreateTeamCoroutine != null)
        {
            return;
        }
        if (!Proxy.battlePrepareProxy.isCreatTeam)
        {
            new TeamCreateRqst(Model.battleVo.battleType, Model.battleVo.teamType, Constant.Version).send();
        }
        waitCreateTeamCoroutine = base.StartCoroutine(waitForCreateTeam());
        // With teamId already set the wait ended at once, so it is not kept.
        if (Proxy.battlePrepareProxy.teamId != 0) waitCreateTeamCoroutine = null;
    }
    /// <summary>
    /// 因为有时候callback比较慢，所以这里应该等待他创建好局面之后在去创建
    /// </summary>
    /// <returns></returns>
    IEnumerator waitForCreateTeam()
    {
        // isBeginMatch is set only once the id exists. Until then, the stored handle is what
        // blocks a repeat start.
        yield return new WaitUntil(() => Proxy.battlePrepareProxy.teamId != 0);
        waitCreateTeamCoroutine = null;
        Proxy.battlePrepareProxy.isBeginMatch = true;
        new BaseRqst(MSG.TeamBeginMatch).send();
    }

    private void OnGUI()
    {
        if (Input.anyKeyDown)
        {
            // OnGUI only sets a flag when Return is pressed; the chat toggle then runs in the
            // following Update.
            Event e = Event.current;
            if (e.isKey && e.keyCode == KeyCode.Return)
            {
                isSetChat = true;
            }
        }
    }

    private void Update()
    {
        if (isSetChat)
        {
            isSetChat = false;
            Proxy.battlePrepareProxy.changeChat();
        }
    }

    public override void show()
    {
        base.show();

        // The only place the countdown goes back to 10.
        countTimeTIp = 10;
        this.timeLabel.text = string.Format("{0}秒后进入自动准备", countTimeTIp);
        View.scene.resetMusic();
        Proxy.chatProxy.clearChatList(CHAT_Type.TEAM);
        initChat();
        initGuide();
        this.btnStart.SetActive(true);
        Proxy.userMoneyProxy.show();
        Proxy.friendTipProxy.show();
        Proxy.battlePrepareProxy.isBeginMatch = false;
        Proxy.battlePrepareProxy.isSelfExit = false;
        this.redraw();
    }

    public override void hide()
    {
        StopCoroutine("delayCountdown");
        StopWaitForCreatTeam();
        base.hide();
        Proxy.userMoneyProxy.hide();
        Proxy.friendTipProxy.hide();
    }

    private void initChat()
    {
        Proxy.chatProxy.clearChatList(protocol.CHAT_Type.TEAM);
        protocol.ChatInfo chatInfo = new protocol.ChatInfo();
        chatInfo.infoType = CHAT_INFO_TYPE.SYSTEM;
        chatInfo.text = "【系统】欢迎进入房间，点击可进行聊天。";
        Proxy.chatProxy.onOtherChatAsyn(protocol.CHAT_Type.TEAM, chatInfo);
        this.battlePrepareChatSimplePanel.show();
        this.battlePrepareChatPanel.hide();
    }

    private void initGuide()
    {
        newTip.SetActive(Proxy.battlePrepareProxy.isNewTip());

        int guideId = Proxy.guideProxy.getGuideId(Model.battleVo.battleType);
        // The guide's force flag for this battle type decides whether newTip's colliders accept
        // clicks.
        bool isTouchable = Proxy.guideProxy.getForce(guideId);

        //设定碰撞
        BoxCollider[] b = newTip.GetComponents<BoxCollider>();
        for (int i = 0; i < b.Length; i++)
        {
            b[i].enabled = isTouchable;
        }
    }

    /// <summary>
    /// 明显用于隐藏开始倒计时的按钮
    /// </summary>
    public void hideStart()
    {
        redrawTheButtom();
    }

    public void redraw()
    {
        // Example: a battle type whose value is 3 gives the sprite "type_3".
        this.personal.spriteName = string.Format("type_{0}", (int)Model.battleVo.battleType);
        // DIY uses the room lineup and hides vs and the plain grid; every other team type hides
        // the room lineup.
        if (IsRoomOpen())
        {
            vs.gameObject.SetActive(false);
            user.SetActive(false);
            RoomOpen.show();
        }
        else
        {
            this.RoomOpen.hide();
            user.SetActive(true);
            this.redrawHeroGrid();
        }
        redrawTheButtom();
    }

    private void redrawTheButtom()
    {
        // All three are hidden first, and each branch below turns exactly one back on.
        btnPrepare.SetActive(false);
        btnStart.SetActive(false);
        readyPrepare.SetActive(false);
        // A player with no team list, or an empty one, is treated like the leader and gets start.
        if (Proxy.battlePrepareProxy.isLeader || Proxy.battlePrepareProxy.teamUserList == null || Proxy.battlePrepareProxy.teamUserList.Count == 0)
        {
            btnStart.SetActive(true);
        }
        else
        {
            // Relies on the current user's entry being in the list.
            if (Proxy.battlePrepareProxy.teamUserList.Find(x => x.user.uid == Model.userVo.uid).isReady)
            {
                readyPrepare.SetActive(true);
                StopCoroutine("delayCountdown");
                timeLabel.text = string.Empty;
            }
            else
            {
                if (!Proxy.battlePrepareProxy.teamUserList.Find(x => x.user.uid == Model.userVo.uid).isReady)
                {
                    btnPrepare.SetActive(true);
                    StopCoroutine("delayCountdown");
                    // Restarted by name without resetting countTimeTIp. If 3 seconds have already
                    // passed, a redraw resumes from 7; if the count is already 0, the loop is
                    // skipped and ready is sent at once.
                    StartCoroutine("delayCountdown");
                }
            }
        }
    }
    /// <summary>
    /// 倒计时
    /// </summary>
    /// <returns></returns>
    IEnumerator delayCountdown()
    {
        // When the count reaches 0 the label is cleared and the player is made ready.
        while (countTimeTIp > 0)
        {
            // From 10 the loop runs ten times, updating the label after each second.
            yield return new WaitForSeconds(1f);
            countTimeTIp--;
            timeLabel.text = string.Format("{0}秒后进入自动准备", countTimeTIp);
        }
        timeLabel.text = string.Empty;
        new BaseRqst(MSG.TeamReady).send();
    }

    private bool IsRoomOpen()
    {
        if (Model.battleVo.teamType == TEAM_TYPE.DIY)
        {
            return true;
        }
        return false;
    }

    private void redrawHeroGrid()
    {
        this.userList.Clear();
        this.needCount = BaseData.OpenBaseMap[(int)Model.battleVo.battleType].TeamNum;

        // tempList is the proxy's own list, so the sort and swap below reorder it in place.
        List<TeamUser> tempList = Proxy.battlePrepareProxy.teamUserList;
        if (tempList != null)
        {
            if (tempList.Count == 0)
            {
                this.userList.Add(new BattlePrepareUserItemVo(Model.userVo.uid, Model.userVo.commonUser, Model.userVo.commonToolGridList, Model.userVo.getBattleDecorSkins(), true));
                for (int i = 0; i < this.needCount - 1; i++)
                {
                    this.userList.Add(new BattlePrepareUserItemVo());
                }
            }
            else
            {
                tempList.Sort(delegate (TeamUser a, TeamUser b)
                {
                    if (a.user.uid.Equals(Model.userVo.uid))
                    {
                        return 1;
                    }
                    else if (b.user.uid.Equals(Model.userVo.uid))
                    {
                        return 1;
                    }
                    return 0;
                });

                //这里将自己交换到第一个位置上
                TeamUser teamUser = tempList[0];
                int selfIndex = tempList.IndexOf(tempList.First(x => x.user.uid == Model.userVo.uid));
                if (selfIndex != 0)
                {
                    tempList[0] = tempList[selfIndex];
                    tempList[selfIndex] = teamUser;
                }

                // The leader flag comes from the current user's entry, which is now at index 0.
                Proxy.battlePrepareProxy.isLeader = tempList[0].isLeader;
                for (int i = 0; i < tempList.Count; i++)
                {
                    this.userList.Add(new BattlePrepareUserItemVo(tempList[i]));
                }
                // The copy is taken after the reorder, so it also starts with the current user.
                Proxy.battlePrepareProxy.teamUserListCopy = new List<TeamUser>(Proxy.battlePrepareProxy.teamUserList);
                // Pads the grid with empty slots up to needCount; for example, needCount 3 with 2
                // members adds 1 empty slot. A list already at or over needCount adds none.
                for (int j = 0; j < this.needCount - tempList.Count; j++)
                {
                    this.userList.Add(new BattlePrepareUserItemVo());
                }
            }
        }
        else
        {
            this.userList.Add(new BattlePrepareUserItemVo(Model.userVo.uid, Model.userVo.commonUser, Model.userVo.commonToolGridList, Model.userVo.getBattleDecorSkins(), true));
            for (int i = 0; i < this.needCount - 1; i++)
            {
                this.userList.Add(new BattlePrepareUserItemVo());
            }
        }
        this.userGrid.flushData();
        // A single-slot grid is shifted to x 215; every other size sits at the origin.
        if (needCount == 1)
        {
            this.userGrid.transform.localPosition = new Vector3(215f, 0f, 0f);
        }
        else
        {
            this.userGrid.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }
}
