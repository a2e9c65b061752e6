using System.Collections.Generic;
using protocol;

/// <summary>
/// Feeds the friend side panel. Each list reply is stored in Model.friendVo and drawn only when it
/// belongs to the open tab; the red flags follow the unread private chats.
/// </summary>
public class FriendTipProxy : UIProxy<FriendTipView>
{
    /// <summary>
    /// Open tab of the friend panel: recentFriend, friendMessage, friendList, addFriend,
    /// addedFriend or banFriend.
    /// </summary>
    public string selectedTabIndex;

    /// <summary>
    /// Set while any private chat is unread; lights the friendMessage tab.
    /// </summary>
    public bool friendMessageRebTip;

    /// <summary>
    /// Set while an unread private chat comes from a friend; lights the friendList tab.
    /// </summary>
    public bool FriendListRebTip;

    private bool battleWithFriend;

    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.FriendList, onFriendList);
        MsgManager.Instance.addEventListener(MSG.FriendAddList, onFriendAddList);
        MsgManager.Instance.addEventListener(MSG.FriendAddSearch, onFriendAddSearch);
        MsgManager.Instance.addEventListener(MSG.FriendApplyList, onFriendApplyList);
        MsgManager.Instance.addEventListener(MSG.RecentContactList, onRecentContactList);
        MsgManager.Instance.addEventListener(MSG.ArmyUserOnlineList, onArmyUserOnlineList);
        MsgManager.Instance.addEventListener(MSG.FriendReply, onFriendReply);
        MsgManager.Instance.addEventListener(MSG.FriendDelete, onFriendDelete);
        // The block list lives in ChatProxy; the panel asks for it through this event.
        Model.eventManager.addEventListener(BaseEvent.GetBlackList, onGetBlackList);
        Model.eventManager.addEventListener(BaseEvent.ChatAsyn, onChatAsyn);
        // The chat views raise these when unread chats were read.
        Model.eventManager.addEventListener(BaseEvent.FriendMessageRebTip, onRebTip);
        Model.eventManager.addEventListener(BaseEvent.FriendListRebTip, onRebTip);
    }

    /// <summary>
    /// The friends are always kept; the rows are redrawn only on the friend-list tab.
    /// </summary>
    private void onFriendList(GameEventArgs e)
    {
        FriendListResponse response = (e.data as Message).response.friendListResponse;
        Model.friendVo.updateFriends(response.list);
        redrawTabList("friendList", response.list);
        redrawRedTip();
    }

    private void onFriendAddList(GameEventArgs e)
    {
        FriendAddListResponse response = (e.data as Message).response.friendAddListResponse;
        redrawTabList("addFriend", response.list);
    }

    private void onFriendAddSearch(GameEventArgs e)
    {
        FriendAddSearchResponse response = (e.data as Message).response.friendAddSearchResponse;
        redrawTabList("addFriend", response.list);
    }

    private void onFriendApplyList(GameEventArgs e)
    {
        FriendApplyListResponse response = (e.data as Message).response.friendApplyListResponse;
        redrawTabList("addedFriend", response.list);
    }

    private void onRecentContactList(GameEventArgs e)
    {
        RecentContactListResponse response = (e.data as Message).response.recentContactListResponse;
        redrawTabList("recentFriend", response.list);
    }

    /// <summary>
    /// The guild members are always kept (the gift panel lists them too); the guild group is
    /// redrawn only on the friend-list tab.
    /// </summary>
    private void onArmyUserOnlineList(GameEventArgs e)
    {
        ArmyUserOnlineListResponse response = (e.data as Message).response.armyUserOnlineListResponse;
        Model.friendVo.updateArmyInfos(response.list);
        if (selectedTabIndex == "friendList")
        {
            view.battlePrepareFriendPanel.redrawArmyList();
            redrawNotFriendShow();
        }
    }

    /// <summary>
    /// An accepted request adds a friend, so the friend list is fetched again; the request row
    /// itself asks for the request list again.
    /// </summary>
    private void onFriendReply(GameEventArgs e)
    {
        FriendReplyRequest request = NetManager.Instance.getRqstMessage(MSG.FriendReply).request.friendReplyRequest;
        if (request.isAgree)
        {
            new BaseRqst(MSG.FriendList).send();
        }
    }

    /// <summary>
    /// The reply carries no uid, so it is read from the delete request that was sent.
    /// </summary>
    private void onFriendDelete(GameEventArgs e)
    {
        FriendDeleteRequest request = NetManager.Instance.getRqstMessage(MSG.FriendDelete).request.friendDeleteRequest;
        Model.friendVo.removeFriend(request.friendUid);
    }

    private void onGetBlackList(GameEventArgs e)
    {
        redrawTabList("banFriend", Proxy.chatProxy.blackList);
    }

    /// <summary>
    /// The writer, with the unread mark, moves to the top of the open message tab (ChatProxy has
    /// put it first) or, if a friend, of the open friend list.
    /// </summary>
    private void onChatAsyn(GameEventArgs e)
    {
        ChatAsynResponse response = e.data as ChatAsynResponse;
        if (response.chatType != CHAT_Type.PRIVATE)
        {
            return;
        }
        redrawRedTip();
        redrawPrivateList();
        if (selectedTabIndex == "friendList" && Model.friendVo.isYouFriend(response.chatInfo.uid))
        {
            view.battlePrepareFriendPanel.redrawFriendListByUid(response.chatInfo.uid);
        }
    }

    private void onRebTip(GameEventArgs e)
    {
        redrawRedTip();
    }

    /// <summary>
    /// Called once ChatProxy has the recent private chat partners.
    /// </summary>
    public void redrawPrivateList()
    {
        redrawTabList("friendMessage", Proxy.chatProxy.privateRecentList);
    }

    /// <summary>
    /// A reply for a tab other than the open one is not drawn. The friend and block lists keep
    /// their collapsible group; the other tabs are plain lists, always drawn.
    /// </summary>
    private void redrawTabList(string tabIndex, List<CommonFriend> list)
    {
        if (selectedTabIndex != tabIndex)
        {
            return;
        }
        Model.friendVo.updateFriendInfos(list);
        if (tabIndex == "friendList" || tabIndex == "banFriend")
        {
            view.battlePrepareFriendPanel.redrawFriendList();
        }
        else
        {
            view.battlePrepareFriendPanel.redrawFriendAdd();
        }
        redrawNotFriendShow();
    }

    /// <summary>
    /// The empty-list hint, switched on whenever a tab opens, stays only while the tab has no
    /// rows; on the friend-list tab the guild rows count too.
    /// </summary>
    private void redrawNotFriendShow()
    {
        bool isEmpty = Model.friendVo.friendInfos.Count == 0;
        if (selectedTabIndex == "friendList")
        {
            isEmpty = isEmpty && Model.friendVo.armyInfos.Count == 0;
        }
        view.battlePrepareFriendPanel.notFriendShow.SetActive(isEmpty);
    }

    /// <summary>
    /// Both flags are worked out again from ChatProxy's unread list and sent to the lobby's
    /// friend button; the open panel's tabs and rows, which read them when built, are drawn again.
    /// </summary>
    private void redrawRedTip()
    {
        List<string> newChatList = Proxy.chatProxy.newChatList;
        friendMessageRebTip = newChatList.Count > 0;
        FriendListRebTip = newChatList.Exists(uid => Model.friendVo.isYouFriend(uid));
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.FriendTipRedMessage, friendMessageRebTip));
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.FriendTipRedFriendList, FriendListRebTip));
        BattlePrepareFriendPanel panel = view.battlePrepareFriendPanel;
        if (panel.gameObject.activeInHierarchy)
        {
            panel.redrawTabGrid();
            if (selectedTabIndex == "friendList" || selectedTabIndex == "banFriend")
            {
                panel.redrawFriendList();
            }
            else
            {
                panel.redrawFriendAdd();
            }
        }
    }

    /// <summary>
    /// Whether the coming battle was joined as a team with friends; sent with BattleStart.
    /// </summary>
    public void setBattleWithFriend(bool battleWithFriend)
    {
        this.battleWithFriend = battleWithFriend;
    }

    public bool isBattleWithFriend()
    {
        return battleWithFriend;
    }
}
