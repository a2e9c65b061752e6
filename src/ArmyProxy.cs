/*
 * Holds client state for the army screen and reacts to the server's army messages. init groups the
 * static army shop table by item type, or by decoration-skin type for DECOR_SKIN entries, and then
 * registers one handler per army message with MsgManager. Each handler reads its response from the
 * Message carried in the event and writes it into Model.armyVo, Model.userVo or this proxy's own
 * fields. It then redraws or shows a panel of the view, or sends a follow-up BaseRqst whose reply
 * reaches another handler here. Several handlers take their result from proxy fields that must
 * already hold the right value when the reply arrives, such as reName, noticeName, iconName,
 * goodId, boxId and luckyBagType. The shop lookups at the end combine the two groupings with the
 * hero proxy's selected tab and the server's per-item bought counts.
 */
using System.Collections.Generic;

using protocol;

public class ArmyProxy : UIProxy<ArmyView>
{
    /// <summary>
    /// Tab the army panel should select. ArmyTabItemVo compares against it to mark the selected
    /// tab, and the kick and commander-set replies reset it to the member tab.
    /// </summary>
    public ArmyTabEnum selectedTab;
    public ArmyShowType armyShowType;
    public HeroTabEnum selectedTabHero;
    public int buyId;
    /// <summary>
    /// Pending values that the rename, notice and icon-text replies copy into
    /// Model.armyVo.myCommonArmy, because those handlers read no name from the response.
    /// </summary>
    public string reName;
    public string noticeName;
    public string iconName;
    /// <summary>
    /// Shop refresh timestamp, taken from refreshUnix in the refresh reply.
    /// </summary>
    public long time;
    /// <summary>
    /// Reward box whose rewardState the devote reward reply sets to true.
    /// </summary>
    public int boxId;
    /// <summary>
    /// Item id counted by the devote send reply.
    /// </summary>
    public int goodId;
    public int luckyBagId;
    /// <summary>
    /// onRebSend derives a devote counter id from this as luckyBagType + 2.
    /// </summary>
    public int luckyBagType;
    public int UpItemNum;
    public bool isResetPosition;
    public int armyGoodFreeCount;
    /// <summary>
    /// Time of the last help request: the client's current time on an ArmyRequest reply, or
    /// requestUnix from the chat list reply.
    /// </summary>
    public long armyGoodRequest;
    /// <summary>
    /// Remaining help count, loaded from the chat list reply and lowered by one on each devote send
    /// reply, never below zero.
    /// </summary>
    public int armyGoodRequestHelpNum;
    /// <summary>
    /// Army chat history: replaced by a full copy in onOtherChatList and appended to by onChatAsyn.
    /// </summary>
    public List<ChatInfo> armyChatInfos = new List<ChatInfo>();
    public List<CommonArmyShop> armyShopList = new List<CommonArmyShop>();
    /// <summary>
    /// Per-item bought counts from the shop list reply, read by getSparRemainCount.
    /// </summary>
    public List<CommonArmyShopItem> commonSparShopItems = new List<CommonArmyShopItem>();

    /// <summary>
    /// Static army shop entries grouped by ITEM_TYPE, built once in init. DECOR_SKIN entries go
    /// only to the map below.
    /// </summary>
    private Dictionary<ITEM_TYPE, List<ArmyShopBaseVo>> itemType2ArmyShopBaseVos = new Dictionary<ITEM_TYPE, List<ArmyShopBaseVo>>();
    /// <summary>
    /// DECOR_SKIN shop entries grouped by the type of their decoration skin, found through
    /// DecorateSkinBaseMap by TypeId.
    /// </summary>
    private Dictionary<DECOR_SKIN_TYPE, List<ArmyShopBaseVo>> decorSkinType2ArmyShopBaseVos = new Dictionary<DECOR_SKIN_TYPE, List<ArmyShopBaseVo>>();

    protected override void init()
    {
        base.init();

        // Each shop entry is added to exactly one of the two maps, and a list is created the first
        // time its key is seen.
        foreach (ArmyShopBaseVo armyShopBaseVo in BaseData.ArmyShopBaseMap.Values)
        {
            ITEM_TYPE itemType = (ITEM_TYPE) armyShopBaseVo.Type;
            if (itemType == ITEM_TYPE.DECOR_SKIN)
            {
                DecorateSkinBaseVo decorateSkinBaseVo = BaseData.DecorateSkinBaseMap[armyShopBaseVo.TypeId];
                DECOR_SKIN_TYPE decorSkinType = (DECOR_SKIN_TYPE) decorateSkinBaseVo.Type;
                if (!decorSkinType2ArmyShopBaseVos.ContainsKey(decorSkinType))
                {
                    decorSkinType2ArmyShopBaseVos.Add(decorSkinType, new List<ArmyShopBaseVo>());
                }
                decorSkinType2ArmyShopBaseVos[decorSkinType].Add(armyShopBaseVo);
            }
            else
            {
                if (!itemType2ArmyShopBaseVos.ContainsKey(itemType))
                {
                    itemType2ArmyShopBaseVos.Add(itemType, new List<ArmyShopBaseVo>());
                }
                itemType2ArmyShopBaseVos[itemType].Add(armyShopBaseVo);
            }

        }

        // The ArmyInfo message is handled by onArmyList, while ArmyList goes to onArmyListGet.
        MsgManager.Instance.addEventListener(MSG.ArmyInfo, onArmyList);
        MsgManager.Instance.addEventListener(MSG.ArmyList, onArmyListGet);
        MsgManager.Instance.addEventListener(MSG.ArmyUserList, onArmyUserList);
        MsgManager.Instance.addEventListener(MSG.ArmyJoin, onArmyJoin);
        MsgManager.Instance.addEventListener(MSG.ArmyCreate, onArmyCreate);
        MsgManager.Instance.addEventListener(MSG.ArmySearch, onSearchArmy);
        MsgManager.Instance.addEventListener(MSG.ArmyExit, onExitArmy);
        MsgManager.Instance.addEventListener(MSG.ArmyCommanderSet, onArmyCommanderSet);
        MsgManager.Instance.addEventListener(MSG.ArmyKick, onArmyKick);
        MsgManager.Instance.addEventListener(MSG.ArmyByKick, onArmyByKick);
        MsgManager.Instance.addEventListener(MSG.ArmyTransfer, onArmyTransfer);
        MsgManager.Instance.addEventListener(MSG.ArmyChatInfoList, onChatInfoList);
        // ChatAsyn carries all chat types; onChatAsyn keeps only army chat.
        MsgManager.Instance.addEventListener(MSG.ChatAsyn, onChatAsyn);
        MsgManager.Instance.addEventListener(MSG.ArmyRedSend, onRebSend);
        MsgManager.Instance.addEventListener(MSG.ArmyRename, onRename);
        MsgManager.Instance.addEventListener(MSG.ArmyNoticeSet, onArmyNotice);
        MsgManager.Instance.addEventListener(MSG.ArmyShopList, onArmyShopList);
        MsgManager.Instance.addEventListener(MSG.ArmyShopRefresh, onArmyShopRefresh);
        MsgManager.Instance.addEventListener(MSG.ArmyDevoteInfo, onArmyDevoteInfo);
        MsgManager.Instance.addEventListener(MSG.ArmyDevoteReward, onArmyDevoteReward);
        MsgManager.Instance.addEventListener(MSG.ArmyDevoteSend, onArmyDevoteSend);
        MsgManager.Instance.addEventListener(MSG.ArmySetIconText, onArmySetIconText);
        MsgManager.Instance.addEventListener(MSG.ArmyRequest, onArmyRequest);
    }

    private void onArmyRequest(GameEventArgs e)
    {
        // The response body is not read. The request time is the client's own current timestamp,
        // not a server value.
        armyGoodRequest = Proxy.timeProxy.getTimestampNow();
        Proxy.armyProxy.view.armyPanel.chatPanel.redraw();
    }

    private void onArmySetIconText(GameEventArgs e)
    {
        // The new icon text comes from iconName, not from the reply.
        Model.armyVo.myCommonArmy.iconText = iconName;
        view.armyPanel.chatPanel.armyGxPanel.show();
    }

    private void onArmyDevoteSend(GameEventArgs e)
    {
        ArmyDevoteSendResponse armyDevoteSendResponse = (e.data as Message).response.armyDevoteSendResponse;
        Model.userVo.update(armyDevoteSendResponse.commonUpdate);
        // goodId 8 still updates the weekly values and the help count, but it adds no devote
        // counter.
        if (goodId != 8)
        {
            // Increments the counter for goodId or creates it at 1. For example, sending goodId 3
            // twice leaves one entry with num 2.
            if (Model.armyVo.devoteNumList.Find(x => x.id == goodId) != null)
            {
                Model.armyVo.devoteNumList.Find(x => x.id == goodId).num++;
            }
            else
            {
                CommonDevoteNum num = new CommonDevoteNum();
                num.id = goodId;
                num.num = 1;
                Model.armyVo.devoteNumList.Add(num);
            }
        }
        if (armyGoodRequestHelpNum > 0)
        {
            armyGoodRequestHelpNum--;
        }
        // Both weekly devote totals are replaced with the server's values rather than computed
        // locally.
        Model.armyVo.weekDeviteValue = armyDevoteSendResponse.weekDevoteValue;
        Model.armyVo.armyWeekDevoteValue = armyDevoteSendResponse.armyWeekDevoteValue;

        Proxy.armyProxy.view.armyPanel.armyGoodPanel.redraw();
    }

    private void onArmyDevoteReward(GameEventArgs e)
    {
        ArmyDevoteRewardResponse armyDevoteRewardResponse = (e.data as Message).response.armyDevoteRewardResponse;
        Model.userVo.update(armyDevoteRewardResponse.commonUpdate);
        Proxy.rewardTipProxy.updateReward(armyDevoteRewardResponse.commonUpdate);
        Proxy.rewardTipProxy.show();
        // boxId must match an entry already present in rewardStateList.
        Model.armyVo.rewardStateList.Find(x => x.id == boxId).rewardState = true;
        Proxy.armyProxy.view.armyPanel.armyGoodPanel.redraw();
    }

    private void onArmyDevoteInfo(GameEventArgs e)
    {
        ArmyDevoteInfoResponse armyDevoteInfoResponse = (e.data as Message).response.armyDevoteInfoResponse;
        Model.armyVo.updateArmyDevote(armyDevoteInfoResponse);
        // Redraws the good panel if it is already visible, otherwise shows it.
        if (Proxy.armyProxy.view.armyPanel.armyGoodPanel.isActiveAndEnabled)
        {
            Proxy.armyProxy.view.armyPanel.armyGoodPanel.redraw();
        }
        else
        {
            Proxy.armyProxy.view.armyPanel.armyGoodPanel.show();
        }
    }

    private void onArmyShopRefresh(GameEventArgs e)
    {
        ArmyShopRefreshResponse armyShopRefreshResponse = (e.data as Message).response.armyShopRefreshResponse;
        // The old list object is cleared before the response list replaces it, so any other holder
        // of the old reference sees it empty.
        armyShopList.Clear();
        armyShopList = armyShopRefreshResponse.list;
        Model.userVo.update(armyShopRefreshResponse.commonUpdate);
        // This handler only stores data; no panel is redrawn here.
        time = armyShopRefreshResponse.refreshUnix;
    }

    private void onArmyShopList(GameEventArgs e)
    {
        ArmyShopListResponse armyShopListResponse = (e.data as Message).response.armyShopListResponse;
        // Replaces the bought counts that getSparRemainCount reads, then shows the shop panel.
        commonSparShopItems = armyShopListResponse.list;
        Proxy.armyProxy.view.armyPanel.armyShopPanel.show();
    }

    private void onArmyNotice(GameEventArgs e)
    {
        Model.armyVo.myCommonArmy.notice = noticeName;
        view.armyPanel.chatPanel.armyGxPanel.show();
    }

    private void onRename(GameEventArgs e)
    {
        ArmyRenameResponse armyRenameResponse = (e.data as Message).response.armyRenameResponse;
        Model.userVo.update(armyRenameResponse.commonUpdate);
        // The new name comes from reName; the response only supplies commonUpdate.
        Model.armyVo.myCommonArmy.name = reName;
        view.armyPanel.chatPanel.armyGxPanel.show();
    }

    private void onArmyListGet(GameEventArgs e)
    {
        ArmyListResponse armyListResponse = (e.data as Message).response.armyListResponse;
        Model.armyVo.updateArmyList(armyListResponse.armyList);
        // The list reply and the search reply both fill Model.armyVo's army list and differ only
        // in which redraw call follows.
        view.armyListPanel.redrawBySwitch();
    }

    private void onRebSend(GameEventArgs e)
    {
        ArmyRedSendResponse armyRedSendResponse = (e.data as Message).response.armyRedSendResponse;
        Model.userVo.update(armyRedSendResponse.commonUpdate);
        // Devote counters change only while the good panel is open; otherwise only the user update
        // is applied.
        if (Proxy.armyProxy.view.armyPanel.armyGoodPanel.isActiveAndEnabled)
        {
            // The counter id is luckyBagType + 2, so type 1 gives id 3. A missing counter is
            // created at 1. An existing one is refreshed by requesting ArmyDevoteInfo, whose reply
            // redraws through onArmyDevoteInfo.
            if (Model.armyVo.devoteNumList.Find(x => x.id == luckyBagType + 2) == null)
            {
                CommonDevoteNum num = new CommonDevoteNum();
                num.num = 1;
                num.id = luckyBagType + 2;
                Model.armyVo.devoteNumList.Add(num);
            }
            else
            {
                new BaseRqst(MSG.ArmyDevoteInfo).send();
            }
            view.armyPanel.armyGoodPanel.redraw();
        }
    }

    public void onChatAsyn(GameEventArgs e)
    {
        ChatAsynResponse chatAsynResponse = (e.data as Message).response.chatAsynResponse;
        // Messages are kept only while the army module is open and only when they are army chat;
        // messages dropped here never reach armyChatInfos.
        if (currentOpeningModule != Proxy.armyProxy)
        {
            return;
        }
        if (chatAsynResponse.chatType != CHAT_Type.ARMY_)
        {
            return;
        }
        armyChatInfos.Add(chatAsynResponse.chatInfo);
        // The message is stored even while the chat panel is hidden; only the redraw is skipped.
        if (!view.armyPanel.chatPanel.isActiveAndEnabled)
        {
            return;
        }
        view.armyPanel.chatPanel.redraw();
    }

    private void onChatInfoList(GameEventArgs e)
    {
        ArmyChatInfoListResponse armyChatInfoListResponse = (e.data as Message).response.armyChatInfoListResponse;
        // The response list is reversed in place before it is copied, so armyChatInfos holds the
        // reverse of the server's order.
        armyChatInfoListResponse.chatInfoList.Reverse();
        armyGoodRequestHelpNum = armyChatInfoListResponse.requestHelpNum;
        armyGoodRequest = armyChatInfoListResponse.requestUnix;
        onOtherChatList(armyChatInfoListResponse.chatInfoList);;
    }

    private void onOtherChatList(List<ChatInfo> chatInfoList)
    {
        // A copy is taken, so later appends in onChatAsyn leave the response list unchanged.
        armyChatInfos = new List<ChatInfo>(chatInfoList);
        if (view.armyPanel.gameObject.activeInHierarchy)
        {
            view.armyPanel.chatPanel.redraw();
        }
    }

    private void onArmyTransfer(GameEventArgs e)
    {
        // After a transfer, the local commander value becomes 2, which ArmyUserItem shows with its
        // second title. The member list is then re-requested so that onArmyUserList redraws the
        // panel.
        Model.armyVo.myCommander = 2;
        new BaseRqst(MSG.ArmyUserList).send();
    }

    private void onArmyByKick(GameEventArgs e)
    {
        // Being kicked refetches army info only while the army module is open. The reply goes to
        // onArmyList.
        if (currentOpeningModule == Proxy.armyProxy)
        {
            new BaseRqst(MSG.ArmyInfo).send();
        }
    }

    private void onArmyKick(GameEventArgs e)
    {
        // Kick and commander-set both force the member tab and re-request the member list.
        Proxy.armyProxy.selectedTab = ArmyTabEnum.menber;
        new BaseRqst(MSG.ArmyUserList).send();
    }

    private void onArmyCommanderSet(GameEventArgs e)
    {
        Proxy.armyProxy.selectedTab = ArmyTabEnum.menber;
        new BaseRqst(MSG.ArmyUserList).send();
    }

    private void onExitArmy(GameEventArgs e)
    {
        // Exit refetches army info, and onArmyList then shows whatever state the server reports.
        new BaseRqst(MSG.ArmyInfo).send();
    }

    private void onSearchArmy(GameEventArgs e)
    {
        ArmySearchResponse armySearchResponse = (e.data as Message).response.armySearchResponse;
        Model.armyVo.updateArmyList(armySearchResponse.armyList);
        view.armyListPanel.redrawBySearch();
    }

    private void onArmyCreate(GameEventArgs e)
    {
        ArmyCreateResponse armyCreateResponse = (e.data as Message).response.armyCreateResponse;
        // Create and join both store the army and the commander value, apply the user update, then
        // request the member list so that onArmyUserList replaces the list panel with the army
        // panel.
        Model.armyVo.updateMyCommonArmy(armyCreateResponse.army);
        Model.armyVo.updateMyCommander(armyCreateResponse.myCommander);
        Model.userVo.update(armyCreateResponse.commonUpdate);
        new BaseRqst(MSG.ArmyUserList).send();
    }

    private void onArmyJoin(GameEventArgs e)
    {
        ArmyJoinResponse armyJoinResponse = (e.data as Message).response.armyJoinResponse;
        Model.armyVo.updateMyCommonArmy(armyJoinResponse.army);
        Model.armyVo.updateMyCommander(armyJoinResponse.myCommander);
        Model.userVo.update(armyJoinResponse.commonUpdate);
        // Only join also stores freeCount.
        Model.armyVo.freeCount = armyJoinResponse.freeCount;
        new BaseRqst(MSG.ArmyUserList).send();
    }

    private void onArmyUserList(GameEventArgs e)
    {
        // The army list panel is hidden before the army panel is shown, so the two are not open at
        // the same time.
        view.armyListPanel.hide();
        ArmyUserListResponse armyUserListResponse = (e.data as Message).response.armyUserListResponse;
        Model.armyVo.updateArmyUserList(armyUserListResponse.armyUserList);
        view.armyPanel.show();
    }

    private void onArmyList(GameEventArgs e)
    {
        ArmyInfoResponse armyInfoResponse = (e.data as Message).response.armyInfoResponse;
        Model.armyVo.update(armyInfoResponse);
        // If the army module is already open, its view switches to the army content; otherwise the
        // proxy's show opens the module.
        if (currentOpeningModule == Proxy.armyProxy)
        {
            view.showArmy();
        }
        else
        {
            Proxy.armyProxy.show();
        }
    }

    /// <summary>
    /// Returns the stored list itself rather than a copy, so a caller that changes it changes the
    /// grouping. An unmatched type returns a new empty list.
    /// </summary>
    public List<ArmyShopBaseVo> getSelectedArmyShopBaseVos()
    {
        List<ArmyShopBaseVo> armyShopBaseVos = new List<ArmyShopBaseVo>();
        ITEM_TYPE itemType = getSelectedItemType();
        // DECOR_SKIN tabs look up by decoration skin type and all other tabs by item type; both
        // are derived from heroProxy.selectedTab.
        if (itemType == ITEM_TYPE.DECOR_SKIN)
        {
            DECOR_SKIN_TYPE decorSkinType = getSelectedDecorSkinType();
            if (decorSkinType2ArmyShopBaseVos.ContainsKey(decorSkinType))
            {
                armyShopBaseVos = decorSkinType2ArmyShopBaseVos[decorSkinType];
            }
        }
        else
        {
            if (itemType2ArmyShopBaseVos.ContainsKey(itemType))
            {
                armyShopBaseVos = itemType2ArmyShopBaseVos[itemType];
            }
        }
        return armyShopBaseVos;
    }

    public ITEM_TYPE getSelectedItemType()
    {
        return Proxy.heroProxy.getItemType(Proxy.heroProxy.selectedTab);
    }

    public DECOR_SKIN_TYPE getSelectedDecorSkinType()
    {
        return Proxy.heroProxy.getDecorSkinType(Proxy.heroProxy.selectedTab);
    }

    /// <summary>
    /// Remaining count is LimitNum minus the bought num, or the full LimitNum when no count is
    /// stored. For example, LimitNum 5 with num 2 gives 3. No lower bound is applied;
    /// ArmyShopHeroItemVo offers buying only when the result is above zero.
    /// </summary>
    public int getSparRemainCount(int id)
    {
        ArmyShopBaseVo armyShopBaseVo = BaseData.ArmyShopBaseMap[id];
        int sparRemainCount = armyShopBaseVo.LimitNum;
        CommonArmyShopItem commonSparShopItem = getCommonSparShopItem(id);
        if (commonSparShopItem != null)
        {
            sparRemainCount = armyShopBaseVo.LimitNum - commonSparShopItem.num;
        }
        return sparRemainCount;
    }

    /// <summary>
    /// Linear search that returns the first item with this id, or null.
    /// </summary>
    public CommonArmyShopItem getCommonSparShopItem(int id)
    {
        for (int i = 0; i < commonSparShopItems.Count; i++)
        {
            if (commonSparShopItems[i].id == id)
            {
                return commonSparShopItems[i];
            }
        }
        return null;
    }
}
