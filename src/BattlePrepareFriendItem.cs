/*
 * Drives one row of the friend panel. updateData binds a BattlePrepareFriendItemVo, hides the row
 * when the data is not that type, and switches the UIState to the state named by vo.currentState.
 * initItem looks up the buttons and wires their clicks. The click handlers send friend, team or
 * chat requests for vo.uID and show a tip, and some of them move the row to a new state at once
 * without waiting for a reply. Deleting goes through a confirm dialog, then edits the local
 * friendInfos list and redraws the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;
using System;

public class BattlePrepareFriendItem : BaseFriendItem
{
    /// <summary>
    /// State switcher whose state names are the text of BattlePrepareFriendItemState values; it is
    /// set in initItem and used by updateData and by the add and invite handlers.
    /// </summary>
    UIState uiState;

    public UISprite bg;

    public UIGrid btn;

    public GameObject btnAgree;
    public GameObject btnInvite;
    public GameObject btnRefuse;
    public GameObject red;

    public GameObject btnAdd;
    public GameObject btnAdded;
    public GameObject btnDelete;
    public GameObject btnInvited;
    public GameObject btnTalk;

    /// <summary>
    /// Data for the row last passed to updateData; every handler reads vo.uID, so updateData must
    /// have run with a valid item before any click.
    /// </summary>
    BattlePrepareFriendItemVo vo;

    protected override void initItem()
    {
        base.initItem();
        uiState = GetComponent<UIState>();

        // Each name in the array matches a field of this class; the last argument is the parent
        // path passed along with them, "btn" for the buttons and empty for red and bg.
        Utils.setUiItemWithSameName(this,
                                        new string[] {
                                        "btnRefuse", "btnAdd",  "btnAdded",  "btnAgree", 
                                        "btnInvite", "btnDelete", "btnInvited", "btnTalk",
                                                    },
                                        "btn");

        Utils.setUiItemWithSameName(this, new string[] { "red","bg"}, string.Empty);

        UIEventListener.Get(btnRefuse).onClick = onClickRefuse;
        UIEventListener.Get(btnAdd).onClick = onClickAdd;
        UIEventListener.Get(btnAdded).onClick = onClickAdded;
        UIEventListener.Get(btnAgree).onClick = onClickAgree;
        UIEventListener.Get(btnInvite).onClick = onClickInvite;
        UIEventListener.Get(btnDelete).onClick = onClickFriendDelete;
        // A click on the row itself, not on a button, opens private chat; btnTalk gets no handler
        // of its own here.
        UIEventListener.Get(base.gameObject).onClick = onClickTalk;
    }

    void onClickTalk(GameObject go)
    {
   
        // Rows shown in the banFriend tab do not open chat.
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            if (Proxy.friendTipProxy.selectedTabIndex == "banFriend")
            {
                return;
            }
        }
        else
        {
            if (Proxy.friendTipProxy.selectedTabIndex == "banFriend")
            {
                return;
            }
        }

        // Searches a copy of the friend list merged with JustForArmyList, skipping entries already
        // in it, so a contact from either list can be found; friend is null when vo.uID is in
        // neither list.
        var list = new List<CommonFriend>(Model.friendVo.friendList);

        foreach (var item in Model.friendVo.JustForArmyList)
        {
            if (!list.Contains(item))
            {
                list.Add(item);
            }
        }
        var friend = list.Find(a => a.uid.Equals(vo.uID));

        // The selected uid and the recent list are updated before the chat view is shown.
        Proxy.chatProxy.selectedUid = vo.uID;
        Proxy.chatProxy.adjustPrivateRecent(friend);
        Proxy.chatProxy.show();
    }

    void onClickRefuse(GameObject go)
    {
        // Declines the request from vo.uID, then requests the apply list again so the pending
        // requests are fetched anew.
        new FriendReplyRqst(vo.uID, false).send();

        Proxy.textTipProxy.addText("拒绝好友请求");


        new BaseRqst(MSG.FriendApplyList).send();
    }

    void onClickAdd(GameObject go)
    {
        new FriendApplyRqst(vo.uID).send(); 
        Proxy.textTipProxy.addText("好友请求已经发送");
        // The row switches to the added state right after sending, without waiting for a server
        // reply.
        uiState.ChangeToState(BattlePrepareFriendItemState.added.ToString());
    }

    void onClickAdded(GameObject go)
    {

    }

    void onClickAgree(GameObject go)
    {
        new FriendReplyRqst(vo.uID, true).send();
        Debug.Log("好友请求同意");
        Debug.Log(vo.uID);
        Proxy.textTipProxy.addText("同意好友请求");
        new BaseRqst(MSG.FriendApplyList).send();
    }

    void onClickInvite(GameObject go)
    {
        // A team-create request goes out only when no team exists yet; the invite itself is sent
        // later by waitForCreateTeam once isCreatTeam turns true.
        if (!Proxy.battlePrepareProxy.isCreatTeam)
        {
           new TeamCreateRqst(Model.battleVo.battleType, Model.battleVo.teamType, Constant.Version).send();           
        }

        //  if team is full =>tip return
        if (Model.battleVo.teamType == TEAM_TYPE.DIY)
        {
            // A DIY team is capped by PeoNum of the map entry for the battle type, and other team
            // types by TeamNum; with PeoNum 4 and four users in teamUserList the tip shows and no
            // invite is sent. A null teamUserList skips the check.
            if (Proxy.battlePrepareProxy.teamUserList != null && Proxy.battlePrepareProxy.teamUserList.Count >= BaseData.OpenBaseMap[(int)Model.battleVo.battleType].PeoNum)
            {
                Proxy.textTipProxy.addText("房间人数已满");
                return;
            }
        }
        else
        {
            if (Proxy.battlePrepareProxy.teamUserList != null && Proxy.battlePrepareProxy.teamUserList.Count >= BaseData.OpenBaseMap[(int)Model.battleVo.battleType].TeamNum)
            {
                Proxy.textTipProxy.addText("房间人数已满");
                return;
            }
        }

        //  wait for team is creat 
        StartCoroutine(waitForCreateTeam());
        // The row moves to recentinvited while the recentFriend tab is selected, and to invited
        // otherwise; this happens right after the coroutine starts, before the invite has been
        // sent.
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            if (Proxy.friendTipProxy.selectedTabIndex == "recentFriend")
            {
                uiState.ChangeToState(BattlePrepareFriendItemState.recentinvited.ToString());
            }
            else
            {
                uiState.ChangeToState(BattlePrepareFriendItemState.invited.ToString());
            }
        }
        else
        {
            if (Proxy.friendTipProxy.selectedTabIndex == "recentFriend")
            {
                uiState.ChangeToState(BattlePrepareFriendItemState.recentinvited.ToString());
            }
            else
            {
                uiState.ChangeToState(BattlePrepareFriendItemState.invited.ToString());
            }
        }
     
    }

    /// <summary>
    /// Checks each frame until a team exists, then invites vo.uID to
    /// Proxy.battlePrepareProxy.teamId; if no team is ever created, it keeps waiting until the
    /// coroutine is stopped, for example when this object is disabled or destroyed.
    /// </summary>
    IEnumerator waitForCreateTeam()
    {
         Debug.Log("携程是否打开");
         Debug.Log( Proxy.battlePrepareProxy.teamId);
        yield return new WaitUntil(() => Proxy.battlePrepareProxy.isCreatTeam);
         Debug.Log("携程是否执行" + Proxy.battlePrepareProxy.teamId);
        new TeamApplyRqst(vo.uID, Proxy.battlePrepareProxy.teamId, Model.battleVo.battleType, Model.battleVo.teamType).send();
        Proxy.textTipProxy.addText("队伍邀请已发送");
    }

    void onClickFriendDelete(GameObject go)
    {
        // The confirm dialog is shared, so clickOk is assigned again on each delete click to point
        // at this row.
        Proxy.commonTipProxy.view.clickOk = onClickFriendDeleteOK;
        Proxy.commonTipProxy.view.show(string.Format("[005DB6]确定删除好友 [-][238E23]{0}[-][005DB6] ？[-]",vo.labName));

    }

    void onClickFriendDeleteOK()
    {
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            // In the friendList tab the delete removes the friend on the server; in any other tab
            // it calls removeBlack for vo.uID instead.
            if (Proxy.friendTipProxy.selectedTabIndex == "friendList")
            {
                new FriendDeleteRqst(vo.uID).send();
            }
            else
            {
                Proxy.chatProxy.removeBlack(vo.uID);
            }

        }
        else
        {
            if (Proxy.friendTipProxy.selectedTabIndex == "friendList")
            {
                new FriendDeleteRqst(vo.uID).send();
            }
            else
            {
                Proxy.chatProxy.removeBlack(vo.uID);
            }

        }

        Proxy.textTipProxy.addText("删除成功");
        // The local friendInfos copy is trimmed at once, so the redraw below shows the list
        // without this uid before any server reply arrives.
        if (Model.friendVo.friendInfos.Find(x => x.uid == vo.uID) != null)
        {
            Model.friendVo.friendInfos.Remove(Model.friendVo.friendInfos.Find(x => x.uid == vo.uID));
        }
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            View.friendTipView.battlePrepareFriendPanel.redrawDeleteFriendList()  ;
        }
        else
        {
            View.friendTipView.battlePrepareFriendPanel.redrawDeleteFriendList();
        }
    }

    public override void updateData(object data)
    {
        base.updateData(data);

        init();

        vo = data as BattlePrepareFriendItemVo;

        // Null, or data of a different type, hides the row and skips all binding.
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            gameObject.SetActive(true);
        }

        // Switches to the state whose name is the enum value's text, for example added or invited.
        uiState.ChangeToState(vo.currentState.ToString());
        labOnlineState.text = vo.labOnlineState;
        labOnlineState.color = vo.onlineStateColor;
        labOnlineState.effectColor = vo.effectStateColor;
        onlineState.spriteName = vo.onlineState;
        red.SetActive(vo.red);
        labName.transform.localPosition = vo.namePosition;

        // Search results get the green background and a different outline color on the name;
        // isSearchList is read from the panel at the moment each row is bound.
        if (BaseUIProxy.currentOpeningModule == Proxy.indexSceneProxy)
        {
            if (Proxy.friendTipProxy.view.battlePrepareFriendPanel.isSearchList)
            {
                bg.spriteName = "bg_friend_green";
                this.labName.effectColor = Utils.hexToColor("3240ff");
            }
            else
            {
                bg.spriteName = "bg_friend_item";
                this.labName.effectColor = Utils.hexToColor("1B80D6FF");
            }
        }
        else
        {
            if (Proxy.friendTipProxy.view.battlePrepareFriendPanel.isSearchList)
            {
                bg.spriteName = "bg_friend_green";
                this.labName.effectColor = Utils.hexToColor("3240ff");
            }
            else
            {
                bg.spriteName = "bg_friend_item";
                this.labName.effectColor = Utils.hexToColor("1B80D6FF");
            }
        }
    }
}
