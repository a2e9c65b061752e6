/*
 * Keeps the main-city screen's state between server replies and its view. The login reply supplies
 * the broadcast notices and first-recharge gift info; later notice, first-recharge, chat and
 * blacklist events update that state and redraw only the panels that are active. Listeners are
 * registered once in init, and the online-duration listener is added only if Model.isFcm is true
 * at that moment. showBroadSystem is called both here and by IndexSceneView.show, and
 * playedNoticeGgList makes sure each notice id is passed to the broadcast panel at most once. The
 * view reads selectedChatTab, onlineDuration and chatTabNames directly.
 */
using protocol;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主城
/// </summary>
public class IndexSceneProxy : UIProxy<IndexSceneView>
{
    /// <summary>
    /// The chat tab the chat panel is showing; onChatList compares an arriving list's type with it
    /// to choose between a message-only redraw and a full panel redraw.
    /// </summary>
    public CHAT_Type selectedChatTab;
    /// <summary>
    /// Set from each OnlineDuration reply and increased by one every second by IndexSceneView's
    /// coroutine between replies.
    /// </summary>
    public int onlineDuration; // 在线时长
    public CommonFirstRecharge commonFirstRecharge; // 首充礼包信息
    /// <summary>
    /// The latest broadcast notices, replaced whole by the login and notice replies; repeats are
    /// filtered only in showBroadSystem.
    /// </summary>
    private List<CommonNoticeGg> commonNoticeGgList = new List<CommonNoticeGg>();
    /// <summary>
    /// Ids already passed to showBroadSystem; nothing in this class removes them, so a played
    /// notice is never shown again while this proxy lives.
    /// </summary>
    private List<int> playedNoticeGgList = new List<int>();
    private bool isGuideComplete = true; // 主城新手引导是否全部完成
    // 0white 1cyan 2blue 3purple 4pink
    private string[] chatColors = new string[] { "ffffff", "0096ff", "0068f5", "5b06e9", "c500d7" };
    /// <summary>
    /// Only these two channel types count: onChatAsyn and onChatList return early for any other
    /// chat type.
    /// </summary>
    public Dictionary<CHAT_Type, string> chatTabNames = new Dictionary<CHAT_Type, string>
    {
        { CHAT_Type.WORLD, "世界" },
        { CHAT_Type.ARMY_, "家族" }
    };
    public List<CHAT_INFO_TYPE> showInfoTypes = new List<CHAT_INFO_TYPE> { CHAT_INFO_TYPE.NORMAL_, CHAT_INFO_TYPE.SYSTEM };

    /// <summary>
    /// Model.isFcm is read only here, so changing it later neither adds nor removes the
    /// online-duration listener.
    /// </summary>
    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.Login, new VelvitroEvent(onLogin));
        MsgManager.Instance.addEventListener(MSG.Notice, new VelvitroEvent(onNoticeGet));
        MsgManager.Instance.addEventListener(MSG.FirstRechargeReward, new VelvitroEvent(onFirstRechargeReward));
        Model.eventManager.addEventListener(BaseEvent.ChatAsyn, new VelvitroEvent(onChatAsyn));
        Model.eventManager.addEventListener(BaseEvent.ChatList, new VelvitroEvent(onChatList));
        Model.eventManager.addEventListener(BaseEvent.AddBlack, new VelvitroEvent(onAddBlack));
        Model.eventManager.addEventListener(BaseEvent.RemoveBlack, new VelvitroEvent(onRemoveBlack));
        if (Model.isFcm)
        {
            MsgManager.Instance.addEventListener(MSG.OnlineDuration, new VelvitroEvent(onOnlineDuration));
        }
    }

    private void onLogin(GameEventArgs e)
    {
        // The login reply replaces the notice list and the first-recharge info that IndexSceneView
        // reads when it shows.
        LoginResponse response = (e.data as Message).response.loginResponse;
        commonNoticeGgList = response.commonNoticeGgList;
        commonFirstRecharge = response.commonFirstRecharge;
    }

    private void onNoticeGet(GameEventArgs e)
    {
        NoticeResponse response = (e.data as Message).response.noticeResponse;
        // Red tips are updated from the same reply before the broadcast list is replaced and
        // played.
        Model.redTipVo.update(response.commonNoticeList);
        commonNoticeGgList = response.commonNoticeGgList;
        showBroadSystem();
    }

    public void onFirstRechargeReward(GameEventArgs e)
    {
        FirstRechargeRewardResponse response = (e.data as Message).response.firstRechargeRewardResponse;
        // The gift index is read from the request NetManager holds for FirstRechargeReward and
        // stored as the claimed gift before the reward popup opens.
        FirstRechargeRewardRequest request = NetManager.Instance.getRqstMessage(MSG.FirstRechargeReward).request.firstRechargeRewardRequest;
        commonFirstRecharge.giftIndex = request.index;
        Model.userVo.update(response.commonUpdate);
        Proxy.rewardTipProxy.updateReward(response.commonUpdate);
        Proxy.rewardTipProxy.show();
    }

    private void onChatAsyn(GameEventArgs e)
    {
        // This event's data is the ChatAsynResponse itself, not a Message as with the MsgManager
        // events.
        ChatAsynResponse response = e.data as ChatAsynResponse;
        if (!chatTabNames.ContainsKey(response.chatType))
        {
            return;
        }
        if (view.indexSceneChatPanel.gameObject.activeInHierarchy)
        {
            view.indexSceneChatPanel.redrawInfoGrid();
            // If the message is the current user's own, the info grid is also reset after the
            // redraw.
            if (response.chatInfo.uid.Equals(Model.userVo.uid))
            {
                view.indexSceneChatPanel.resetInfoGrid();
            }
        }
        // Gold-horn messages from senders not on the blacklist also go to the chat panel's horn
        // display and the normal broadcast panel, each only while it is active.
        if (!Proxy.chatProxy.isBlack(response.chatInfo) && response.chatInfo.hornType == HORN_Type.GOLD_HORN)
        {
            if (view.indexSceneChatPanel.gameObject.activeInHierarchy)
            {
                view.indexSceneChatPanel.showHorn(response.chatInfo);
            }
            if (view.gameObject.activeInHierarchy)
            {
                view.indexSceneBroadNormalPanel.show(response.chatInfo);
            }
        }
    }

    private void onChatList(GameEventArgs e)
    {
        // The event data is the chat type of the list that arrived.
        CHAT_Type chatType = (CHAT_Type)e.data;
        if (!chatTabNames.ContainsKey(chatType))
        {
            return;
        }
        if (view.indexSceneChatPanel.gameObject.activeInHierarchy)
        {
            // Same tab: only the messages are redrawn. Other tab: the selection moves to the
            // arriving type. For example, with WORLD selected, an ARMY_ list sets the tab to
            // ARMY_, redraws the whole panel and resets the grid.
            if (chatType == selectedChatTab)
            {
                view.indexSceneChatPanel.redrawInfo();
            }
            else
            {
                selectedChatTab = chatType;
                view.indexSceneChatPanel.redraw();
                view.indexSceneChatPanel.resetInfoGrid();
            }
        }
    }

    private void onAddBlack(GameEventArgs e)
    {
        // Both blacklist events redraw only the message list, and only while the chat panel is
        // active.
        if (view.indexSceneChatPanel.gameObject.activeInHierarchy)
        {
            view.indexSceneChatPanel.redrawInfo();
        }
    }

    private void onRemoveBlack(GameEventArgs e)
    {
        if (view.indexSceneChatPanel.gameObject.activeInHierarchy)
        {
            view.indexSceneChatPanel.redrawInfo();
        }
    }

    private void onOnlineDuration(GameEventArgs e)
    {
        OnlineDurationResponse response = (e.data as Message).response.onlineDurationResponse;
        onlineDuration = response.onlineDuration;
        // The value is stored even when the view is inactive, so the next show displays it.
        if (view.gameObject.activeSelf)
        {
            view.redrawOnlineDuration();
        }
    }

    public bool showNewTip()
    {
        // The new-player tip stays on while guide 1 is not complete in Model.guideVo.
        return !Model.guideVo.isGuideComplete(1);
    }

    public void showBroadSystem()
    {
        // Two passes: the first collects notices whose id is not yet played, the second marks them
        // played. For example, ids [5, 7] with 5 already played give a new list of [7] and leave
        // played as [5, 7]; calling again with the same list gives an empty list.
        List<CommonNoticeGg> newCommonNoticeGgList = new List<CommonNoticeGg>();
        for (int i = 0; i < commonNoticeGgList.Count; i++)
        {
            CommonNoticeGg noticeGg = commonNoticeGgList[i];
            if (!playedNoticeGgList.Contains(noticeGg.id))
            {
                newCommonNoticeGgList.Add(noticeGg);
            }
        }
        for (int i = 0; i < newCommonNoticeGgList.Count; i++)
        {
            CommonNoticeGg noticeGg = newCommonNoticeGgList[i];
            // This check keeps playedNoticeGgList free of repeats when the incoming list has an id
            // twice; both copies still stay in newCommonNoticeGgList.
            if (!playedNoticeGgList.Contains(noticeGg.id))
            {
                playedNoticeGgList.Add(noticeGg.id);
            }
        }
        // The ids have already been marked played, so if the view is inactive these notices are
        // skipped for good.
        if (view.gameObject.activeInHierarchy)
        {
            view.indexSceneBroadSystemPanel.show(newCommonNoticeGgList);
        }
    }

    public Color getChatColor(int index)
    {
        // index must be 0 to 4 to fit chatColors; anything else throws IndexOutOfRangeException.
        return Utils.hexToColor(chatColors[index]);
    }
}
