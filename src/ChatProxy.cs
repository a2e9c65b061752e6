/*
 * Client-side chat cache and dispatcher. init registers handlers for chat responses and pushes.
 * Channel messages are kept per CHAT_Type, and private messages per partner uid, addressed through
 * selectedUid. The proxy also keeps the recent private-partner list and the blacklist. List
 * responses carry no channel or uid, so handlers read them from the matching stored request
 * through NetManager.getRqstMessage. Pushed messages are inserted at index 0, and channel lists
 * are capped at 40. Adding to the blacklist takes two steps: tryAddBlack stores the CommonFriend
 * in tempUid2CommonFriend and sends the request, then onChatBlackListAdd moves it into blackList
 * when the response arrives.
 */
using System.Collections.Generic;
using protocol;
using UnityEngine;

public class ChatProxy : UIProxy<ChatView>
{
    //选择聊天的用户
    public string selectedUid;
    public ChatInfo selectedChatInfo;
    /// <summary>
    /// Stays null until the recent-list response arrives; rqstPrivateRecentList treats null as "not
    /// loaded".
    /// </summary>
    public List<CommonFriend> privateRecentList;
    //存储聊天类型对应的消息集合
    private Dictionary<CHAT_Type, List<ChatInfo>> chatType2ChatInfoList = new Dictionary<CHAT_Type, List<ChatInfo>>();
    // 存储的是玩家与玩家之间的聊天信息
    private Dictionary<string, List<ChatInfo>> uid2ChatInfoList = new Dictionary<string, List<ChatInfo>>();
    /// <summary>
    /// Uids with unread private messages; they drive the red-dot hints.
    /// </summary>
    public List<string> newChatList = new List<string>();
    public List<CommonFriend> blackList = new List<CommonFriend>();
    public List<ChatInfo> armyShortChatInfoList = new List<ChatInfo>();//王国总览三条模板
    //黑名单的临时存储，只在添加黑名单时用，
    // 因为添加黑名单前先要获取在线状态,
    // 服务器返回获取在线状态前 ，
    // 服务器已经返回了该ChatInfo，
    // 但是由于拿不到commonFriend信息，导致添加黑名单失败
    // 因此建立一个临时存储，避免这种情况
    private Dictionary<string, CommonFriend> tempUid2CommonFriend = new Dictionary<string, CommonFriend>();

    protected override void init()
    {
        base.init();

        // Handlers are registered here once, when the proxy initialises.
        MsgManager.Instance.addEventListener(MSG.Login, onLogin);
        //发送消息
        MsgManager.Instance.addEventListener(MSG.ChatSend, onChatSend);
        // 获取聊天列表
        MsgManager.Instance.addEventListener(MSG.ChatList, onChatList);
        //黑名单添加消息返回
        MsgManager.Instance.addEventListener(MSG.ChatBlackListAdd, onChatBlackListAdd);
        //黑名单移除消息返回
        MsgManager.Instance.addEventListener(MSG.ChatBlackListRemove, onChatBlackListRemove);
        // 推送聊天信息
        MsgManager.Instance.addEventListener(MSG.ChatAsyn, onChatAsyn);
        // 获取最近私聊列表
        MsgManager.Instance.addEventListener(MSG.ChatPrivateRecentList, onChatPrivateRecentList);
        //王国频道消息列表
        MsgManager.Instance.addEventListener(MSG.ArmyChatInfoList, onArmyChatInfoList);
    }

    private void onLogin(GameEventArgs e)
    {
        LoginResponse loginResponse = (e.data as Message).response.loginResponse;

        // Holds the login response's own list reference; later adds and removes change that list.
        blackList = loginResponse.chatBlackList;
    }

    public void onChatSend(GameEventArgs e)
    {
        ChatSendResponse chatSendResponse = (e.data as Message).response.chatSendResponse;
        Model.userVo.update(chatSendResponse.commonUpdate);
    }

    private void onChatList(GameEventArgs e)
    {
        ChatListResponse response = (e.data as Message).response.chatListResponse;
        // The response does not say which channel it is for, so the chat type comes from the
        // request it answers.
        ChatListRequest rqst = NetManager.Instance.getRqstMessage(MSG.ChatList).request.chatListRequest;
        CHAT_Type chatType = rqst.chatType;
        switch (chatType)
        {
            case CHAT_Type.PRIVATE:
                onPrivateChatList(response.chatInfoList);
                break;
            default:
                onOtherChatList(rqst.chatType, response.chatInfoList);
                break;
        }
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.ChatList, rqst.chatType));
    }

    private void onChatBlackListAdd(GameEventArgs e)
    {
        ChatBlackListAddRequest request = NetManager.Instance.getRqstMessage(MSG.ChatBlackListAdd).request.chatBlackListAddRequest;
        // Only uids stored by tryAddBlack are handled; a response for any other uid changes
        // nothing.
        CommonFriend commonFriend = tempUid2CommonFriend.ContainsKey(request.blackUid) ? tempUid2CommonFriend[request.blackUid] : null;
        if (commonFriend != null)
        {
            blackList.Add(commonFriend);
            //发射事件
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.AddBlack, null));
            //添加成功后，在临时存储里移除该commonFriend
            tempUid2CommonFriend.Remove(request.blackUid);
        }
    }

    private void onChatBlackListRemove(GameEventArgs e)
    {
        ChatBlackListRemoveRequest request = NetManager.Instance.getRqstMessage(MSG.ChatBlackListRemove).request.chatBlackListRemoveRequest;
        // Matches by uid; an unknown uid leaves the list unchanged and dispatches no event.
        CommonFriend commonFriend = blackList.Find(a => a.uid.Equals(request.blackUid));
        if (commonFriend != null)
        {
            blackList.Remove(commonFriend);
            //发射事件
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.RemoveBlack, null));
        }
    }

    private void onPrivateChatList(List<ChatInfo> chatInfoList)
    {
        //因为私聊比较特殊，每个玩家一个列表，所以是通过判断uid来得到存取的key
        if (!uid2ChatInfoList.ContainsKey(selectedUid))
        {
            uid2ChatInfoList.Add(selectedUid, chatInfoList);
        }
        else
        {
            uid2ChatInfoList[selectedUid] = chatInfoList;
        }
        if (view.gameObject.activeInHierarchy)
        {
            //排版
            view.redrawInfoGrid();
        }
    }

    private void onOtherChatList(CHAT_Type chatType, List<ChatInfo> chatInfoList)
    {
        // Replaces any cached list for the channel, including messages pushed since the last load.
        if (!chatType2ChatInfoList.ContainsKey(chatType))
        {
            chatType2ChatInfoList.Add(chatType, chatInfoList);
        }
        else
        {
            chatType2ChatInfoList[chatType] = chatInfoList;
        }
    }

    public void onChatAsyn(GameEventArgs e)
    {
        ChatAsynResponse response = (e.data as Message).response.chatAsynResponse;
        CHAT_Type chatType = response.chatType;
        ChatInfo chatInfo = response.chatInfo;

        switch (chatType)
        {
            case CHAT_Type.PRIVATE:
                onPrivateChatAsyn(chatInfo);
                break;
            default:
                onOtherChatAsyn(chatType, chatInfo);
                break;
        }
        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.ChatAsyn, response));
    }

    private void onPrivateChatAsyn(ChatInfo chatInfo)
    {
        switch (chatInfo.infoType)
        {
            case CHAT_INFO_TYPE.NORMAL_://自己发出的消息自己也会收到
                // The user's own sent messages also arrive as pushes. chatInfo.uid is then the
                // user's own uid, so they are filed under the selected partner instead.
                string key = chatInfo.uid;
                if (chatInfo.uid.Equals(Model.userVo.uid))
                {
                    key = selectedUid;
                    //确定聊天对象前，不会是自己
                    adjustPrivateRecent(getSelectChatUser());
                }
                else
                {
                    adjustPrivateRecent(chatInfo);
                }
                //如果没有存储消息的列表，创建新列表
                if (!uid2ChatInfoList.ContainsKey(key))
                {
                    uid2ChatInfoList.Add(key, new List<ChatInfo>());
                }
                // Newest first.
                uid2ChatInfoList[key].Insert(0, chatInfo);
                //如果不是显示聊天界面或者不是与该玩家聊天，且不在新消息列表中.添加到新消息列表，提示小红点
                if (!newChatList.Contains(key))
                {
                    // Example: with the view open on partner A, a message from B adds B to the
                    // list; a message from A does not.
                    if (!view.gameObject.activeInHierarchy || !selectedUid.Equals(key))
                    {
                        newChatList.Add(key);
                    }
                }
                if (view.gameObject.activeInHierarchy)
                {
                    view.redraw();
                }
                break;
            case CHAT_INFO_TYPE.SYSTEM://自己接收到系统消息(被加黑名单或从黑名单中移除)
                if (view.gameObject.activeInHierarchy)
                {
                    // System notices are shown only while the chat view is active; otherwise they
                    // are dropped.
                    Proxy.textTipProxy.addText(chatInfo.text);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 处理私聊外的消息返回。
    /// 世界，求助，帮派
    /// </summary>
    /// <param name="chatType"></param>
    /// <param name="chatInfo"></param>
    public void onOtherChatAsyn(CHAT_Type chatType, ChatInfo chatInfo)
    {
        // Only normal messages are kept for the ARMY_ channel.
        if (chatType == CHAT_Type.ARMY_ && chatInfo.infoType != CHAT_INFO_TYPE.NORMAL_)
        {
            //过滤 王国频道是否是系统消息
            return;
        }
        List<ChatInfo> list = chatType2ChatInfoList.ContainsKey(chatType) ? chatType2ChatInfoList[chatType] : null;

        if (list != null)
        {
            list.Insert(0, chatInfo);
            //世界，求助，帮派，保持40条
            if (list.Count > 40)
            {
                // Once the list holds 41 entries, index 40 (the oldest, since new ones go to index
                // 0) is removed, so it stays at 40.
                list.RemoveAt(40);
            }
        }
        else if (chatType == CHAT_Type.TEAM || chatType == CHAT_Type.BATTLEING_)
        {
            // Team and battle chat start their list here; rqstChatList loads the others' history.
            chatType2ChatInfoList.Add(chatType, new List<ChatInfo> { chatInfo });
        }
    }

    private void onChatPrivateRecentList(GameEventArgs e)
    {
        ChatPrivateRecentListResponse chatPrivateRecentListResponse = (e.data as Message).response.chatPrivateRecentListResponse;
        // A non-null list stops rqstPrivateRecentList from requesting again.
        privateRecentList = chatPrivateRecentListResponse.list;
        if (view.gameObject.activeInHierarchy)
        {
            // Passes WORLD, so startPrivateChat looks for selectedUid's message in the world list.
            startPrivateChat(CHAT_Type.WORLD);
        }
        Proxy.friendTipProxy.redrawPrivateList();
    }

    private void onArmyChatInfoList(GameEventArgs e)
    {
        ArmyChatInfoListResponse response = (e.data as Message).response.armyChatInfoListResponse;
        ArmyChatInfoListRequest rqst = NetManager.Instance.getRqstMessage(MSG.ArmyChatInfoList).request.armyChatInfoListRequest;
        // Only responses to requests with isChatTypeNormal set are cached; rqstChatList sends
        // true.
        if (rqst.isChatTypeNormal)
        {
            // Reversed in place before caching, so the cached ARMY_ list runs in the opposite
            // order from the response.
            response.chatInfoList.Reverse();
            onOtherChatList(CHAT_Type.ARMY_, response.chatInfoList);
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.ChatList, CHAT_Type.ARMY_));
        }
    }
    /// <summary>
    /// 添加到黑名单
    /// </summary>
    /// <param name="uid"></param>
    public void addBlack(string uid)
    {
        CommonFriend commonFriend = getPrivateRecentUser(uid);
        tryAddBlack(commonFriend);
    }

    /// <summary>
    /// 添加到黑名单
    /// </summary>
    /// <param name="chatInfo"></param>
    public void addBlack(ChatInfo chatInfo)
    {
        CommonFriend commonFriend = getCommonFriend(chatInfo);
        tryAddBlack(commonFriend);
    }

    /// <summary>
    /// Checks run in order: the player exists, is not already blocked, and the list is below the
    /// limit read from the BaseData.VariableBaseMap entry. Only then is the request sent.
    /// </summary>
    private void tryAddBlack(CommonFriend commonFriend)
    {
        if (commonFriend == null)
        {
            Proxy.textTipProxy.addText("屏蔽失败,玩家不存在！");
            return;
        }
        if (isBlack(commonFriend.uid))
        {
            Proxy.textTipProxy.addText("屏蔽失败,已在黑名单中！");
            return;
        }
        int blackMaxAmount = BaseData.VariableBaseMap[26].intValue;
        if (blackList.Count >= blackMaxAmount)
        {
            Proxy.textTipProxy.addText(string.Format("屏蔽失败,屏蔽人数超过{0}个", blackMaxAmount));
            return;
        }
        //添加到临时自定列表，方便onAddBlack做处理
        if (tempUid2CommonFriend.ContainsKey(commonFriend.uid))
        {
            tempUid2CommonFriend[commonFriend.uid] = commonFriend;
        }
        else
        {
            tempUid2CommonFriend.Add(commonFriend.uid, commonFriend);
        }
        new ChatBlackListAddRqst(commonFriend.uid).send();
    }

    public void removeBlack(string uid)
    {
        // Local state changes only in onChatBlackListRemove, after the response.
        new ChatBlackListRemoveRqst(uid).send();
    }

    /// <summary>
    /// 调整最近私聊列表的排序
    /// </summary>
    /// <param name="chatInfo"></param>
    public void adjustPrivateRecent(ChatInfo chatInfo)
    {
        if (chatInfo == null)
        {
            return;
        }
        adjustPrivateRecent(getCommonFriend(chatInfo));
    }

    public void adjustPrivateRecent(CommonFriend commonFriend)
    {
        if (commonFriend == null)
        {
            return;
        }
        // Moves the partner to the front and keeps the existing entry. Example: [A,B,C] with a
        // message from C becomes [C,A,B]; a new partner D gives [D,A,B,C].
        CommonFriend tempCommonFriend = privateRecentList.Find(a => a.uid.Equals(commonFriend.uid));
        if (tempCommonFriend != null)
        {
            privateRecentList.Remove(tempCommonFriend);
            privateRecentList.Insert(0, tempCommonFriend);
        }
        else
        {
            privateRecentList.Insert(0, commonFriend);
        }
    }

    private CommonFriend getCommonFriend(ChatInfo chatInfo)
    {
        // Builds a new CommonFriend from the message fields and sets its status to online.
        CommonFriend commonFriend = new CommonFriend()
        {
            uid = chatInfo.uid,
            name = chatInfo.name,
            level = chatInfo.level,
            headImage = chatInfo.headImage,
            maxRankId = chatInfo.maxRankId,
            onlineStatus = ONLINE_STATUS.ONLINE
        };
        return commonFriend;
    }

    /// <summary>
    /// 获取当前选择的私聊用户
    /// </summary>
    /// <returns></returns>
    public CommonFriend getSelectChatUser()
    {
        return getPrivateRecentUser(selectedUid);
    }

    public CommonFriend getPrivateRecentUser(string uid)
    {
        // Returns null when the uid is not in the recent list.
        return privateRecentList.Find(a => a.uid.Equals(uid));
    }

    public void rqstPrivateRecentList()
    {
        if (privateRecentList == null)
        {
            new BaseRqst(MSG.ChatPrivateRecentList).send();
        }
    }

    /// <summary>
    /// 请求聊天列表
    /// </summary>
    /// <param name="chatType"></param>
    public void rqstChatList(CHAT_Type chatType)
    {
        // Each branch requests only when nothing is cached. The 40 in each request equals the
        // 40-entry cap in onOtherChatAsyn.
        switch (chatType)
        {
            case CHAT_Type.PRIVATE:
                if (!uid2ChatInfoList.ContainsKey(selectedUid))
                {
                    new ChatListRqst(chatType, selectedUid, 1, 40).send();
                }
                break;
            case CHAT_Type.ARMY_:
                if (!chatType2ChatInfoList.ContainsKey(chatType))
                {
                    new ArmyChatInfoListRqst(0, 40, true).send();
                }
                break;
            default:
                if (!chatType2ChatInfoList.ContainsKey(chatType))
                {
                    new ChatListRqst(chatType, selectedUid, 1, 40).send();
                }
                break;
        }
    }

    /// <summary>
    /// 退出游戏时,清空聊天缓存
    /// </summary>
    /// <param name="chatType"></param>
    public void clearChatList(CHAT_Type chatType)
    {
        // Clearing a cache makes the next rqstChatList for that type fetch again; PRIVATE drops
        // every partner's messages.
        switch (chatType)
        {
            case CHAT_Type.PRIVATE:
                uid2ChatInfoList.Clear();
                break;
            default:
                chatType2ChatInfoList.Remove(chatType);
                break;
        }
    }

    public List<ChatInfo> getChatInfoList(CHAT_Type chatType)
    {
        List<ChatInfo> list = null;
        switch (chatType)
        {
            case CHAT_Type.PRIVATE:
                // Private conversations are not filtered by the blacklist.
                list = uid2ChatInfoList.ContainsKey(selectedUid) ? uid2ChatInfoList[selectedUid] : null;
                break;
            default:
                list = chatType2ChatInfoList.ContainsKey(chatType) ? chatType2ChatInfoList[chatType] : null;
                //过滤屏蔽的显示
                if (list != null)
                {
                    // Runs backwards so RemoveAt does not skip entries. Blocked senders are
                    // removed from the cached list itself.
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        ChatInfo chatInfo = list[i];
                        if (isBlack(chatInfo))
                        {
                            list.RemoveAt(i);
                        }
                    }
                }
                break;
        }
        return list;
    }

    /// <summary>
    /// 要添加是否已经是黑名单的判断
    /// </summary>
    /// <param name="chatInfo"></param>
    /// <returns></returns>
    public bool isBlack(ChatInfo chatInfo)
    {
        return isBlack(chatInfo.uid);
    }

    /// <summary>
    /// 要添加是否已经是黑名单的判断
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool isBlack(string uid)
    {
        // Linear search by uid through blackList.
        return blackList.Find(a => a.uid.Equals(uid)) == null ? false : true;
    }

    /// <summary>
    /// 与玩家私聊。
    /// </summary>
    /// <param name="chatType"></param>
    public void startPrivateChat(CHAT_Type chatType)
    {
        // Moves the sender of selectedUid's first message in this list to the front of the recent
        // list; with no such message, the list is unchanged.
        List<ChatInfo> chatInfoList = getChatInfoList(chatType);
        ChatInfo chatInfo = chatInfoList.Find(a => a.uid.Equals(selectedUid));
        adjustPrivateRecent(chatInfo);
        show();
    }
}
