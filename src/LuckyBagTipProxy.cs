/*
 * Holds the data behind the red bag and supply request tip and fills it from four server messages
 * registered in init. Each handler sets chatType to choose the view's layout, stores the incoming
 * list and calls show. The red bag get and help handlers also update the matching entry in
 * armyProxy.armyChatInfos by luckyBagId. They then redraw the chat panel with isResetPosition set,
 * so the scroll position stays put.
 */
using System.Collections.Generic;
using protocol;
public class LuckyBagTipProxy : UIProxy<LuckyBagTipView>
{
    /// <summary>
    /// Claim log of the current red bag. Its count drives the remaining count in the view, and its
    /// uids drive the finished message.
    /// </summary>
    public List<CommonArmyRedLog> useList;
    public List<CommonArmyRequestHelpInfo> useArmyHelpList;
    public ARMY_RED_GET_STATE getSuccess;
    public CHAT_INFO_TYPE chatType;
    public string LuckyBagname;
    public long headImage;
    public int headBox;
    public int vipLevel;
    public int goodId;
    public int selectedId;

    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.ArmyRedGet, onArmyRedGet, 0);
        MsgManager.Instance.addEventListener(MSG.ArmyRedInfo, onArmyInfo, 0);
        MsgManager.Instance.addEventListener(MSG.ArmyRequestHelp, onArmyRequestHelp, 0);
        MsgManager.Instance.addEventListener(MSG.ArmyRequestInfo, onArmyRequestInfo, 0);

    }

    void onArmyRequestInfo(GameEventArgs e)
    {
        chatType = CHAT_INFO_TYPE.ARMY_REQUEST;
        useArmyHelpList = new List<CommonArmyRequestHelpInfo>();
        var response = (e.data as Message).response;
        var helpResponse = response.armyRequestInfoResponse;
        useArmyHelpList = helpResponse.helpInfoList;
        Proxy.luckyBagTipProxy.show();
    }

    void onArmyRequestHelp(GameEventArgs e)
    {
        chatType = CHAT_INFO_TYPE.ARMY_REQUEST;
        useArmyHelpList = new List<CommonArmyRequestHelpInfo>();
        var response = (e.data as Message).response;
        var helpResponse = response.armyRequestHelpResponse;

        Model.userVo.update(helpResponse.commonUpdate);
        useArmyHelpList = helpResponse.helpInfoList;
        goodId = helpResponse.armyRequest.goodId;

        Proxy.textTipProxy.addText("物资上交成功");



        // Requires a chat entry whose id equals luckyBagId. Its helpList is emptied and rebuilt
        // from the response, with each uid and unix copied into a new CommonArmyRequestHelp.
        Proxy.armyProxy.armyChatInfos.Find(x => x.id == Proxy.armyProxy.luckyBagId).armyRequest.helpList.Clear();
        for (int i = 0; i < useArmyHelpList.Count; i++)
        {
            CommonArmyRequestHelp tmp = new CommonArmyRequestHelp();
            tmp.uid = useArmyHelpList[i].uid;
            tmp.unix = useArmyHelpList[i].unix;
            Proxy.armyProxy.armyChatInfos.Find(x => x.id == Proxy.armyProxy.luckyBagId).armyRequest.helpList.Add(tmp);
        }
        // Set before the redraw so the chat list keeps its scroll position; redrawInfoGrid clears
        // the flag.
        Proxy.armyProxy.isResetPosition = true;
        Proxy.armyProxy.view.armyPanel.chatPanel.redraw();


        Proxy.luckyBagTipProxy.show();
    }

    void onArmyInfo(GameEventArgs e)
    {
        chatType = CHAT_INFO_TYPE.RED_BAG;
        useList = new List<CommonArmyRedLog>();
        var response = (e.data as Message).response;
        var infoResponse = response.armyRedInfoResponse;
        useList = infoResponse.list;
        // Set to ALEADY_FINISH so the view takes its finished branch and tells the player whether
        // they had already claimed.
        getSuccess = ARMY_RED_GET_STATE.ALEADY_FINISH;
        Proxy.luckyBagTipProxy.show();
    }


    void onArmyRedGet(GameEventArgs e)
    {
        chatType = CHAT_INFO_TYPE.RED_BAG;
        useList = new List<CommonArmyRedLog>();
        var response = (e.data as Message).response;
        var getResponse = response.armyRedGetResponse;

        // User data is updated only when both commonUpdate and addItemList exist, and the reward
        // tip appears only when that list is non-empty.
        if (getResponse.commonUpdate != null && getResponse.commonUpdate.addItemList != null)
        {
            Model.userVo.update(getResponse.commonUpdate);
            if (getResponse.commonUpdate.addItemList.Count > 0)
            {
                Proxy.rewardTipProxy.updateReward(getResponse.commonUpdate);
                Proxy.rewardTipProxy.show();
            }
        }

        useList = getResponse.list;
        // The matching chat entry's claimer list is replaced by the uids in the response log. The
        // chat row then switches to its claimed look once more than 5 uids are listed or the
        // player's uid is among them.
        if (Proxy.armyProxy.armyChatInfos.Find(x => x.id == Proxy.armyProxy.luckyBagId).red != null)
        {
            Proxy.armyProxy.armyChatInfos.Find(x => x.id == Proxy.armyProxy.luckyBagId).red.uidList.Clear();
            for (int i = 0; i < useList.Count; i++)
            {
                Proxy.armyProxy.armyChatInfos.Find(x => x.id == Proxy.armyProxy.luckyBagId).red.uidList.Add(useList[i].uid);
            }
        }
        Proxy.armyProxy.isResetPosition = true;
        Proxy.armyProxy.view.armyPanel.chatPanel.redraw();
        getSuccess = getResponse.getState;
        // At the claim limit only a text tip appears. Every other state opens the tip view, which
        // draws content only for SUCCESS and ALEADY_FINISH.
        if (getSuccess == ARMY_RED_GET_STATE.GET_NUM_LIMIT)
        {
            Proxy.textTipProxy.addText("红包领取已达到上限");
        }
        else
        {
            Proxy.luckyBagTipProxy.show();
        }
    }

}
