/*
 * Shows who claimed a red bag or who helped with a supply request, using the state that
 * LuckyBagTipProxy fills before calling show. redraw sets the header user item from the proxy's
 * sender fields and then branches on chatType. A red bag shows either the claimer list with a
 * remaining count or a finished message, and an army request shows the helper list. Both lists are
 * rebuilt into userItemList, which the grid was bound to in init.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class LuckyBagTipView : UIBaseView
{
    public GameObject btnClose;
    public GameObject btnGeted;
    public GameObject luckyBagGet;
    public GameObject luckyBagGeted;
    public UIScrollView userItems;
    public DataGroup userGrid;
    public UILabel getLabel;
    public UILabel luckyBagLabel;
    public UISprite bg;
    private bool isInit;
    public BaseUserItem teamUserItem;
    public List<UserLuckyBagItemVo> userItemList = new List<UserLuckyBagItemVo>();

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "btnClose", "luckyBagGet", "luckyBagGeted", "bg" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "btnGeted", "luckyBagLabel" }, "luckyBagGeted");
        Utils.setUiItemWithSameName(this, new string[] { "userItems" }, "luckyBagGet");
        Utils.setUiItemWithSameName(this, new string[] { "userGrid" }, "luckyBagGet/userItems");
        Utils.setUiItemWithSameName(this, new string[] { "getLabel" }, "luckyBagGet");
        Utils.addUIItemComponent(this, new string[] { "teamUserItem" }, string.Empty);

        // Bound once. Later redraws clear and refill userItemList and then flush the grid.
        userGrid.init(userItemList, typeof(UserLuckyBagItem));


        UIEventListener.Get(btnClose).onClick = onClickClose;
        // This button on the finished panel switches to the claimer list of the same bag.
        UIEventListener.Get(btnGeted).onClick = onClickArmy;

    }

    void onClickArmy(GameObject go)
    {
        redrawLuckyBagUserList();
    }

    private void onClickClose(GameObject go)
    {
        hide();
    }

    void Awake()
    {
        init();
    }

    public override void show()
    {
        // init runs before activation because Awake has not yet run on an inactive object.
        init();
        gameObject.SetActive(true);
        redraw();
    }

    void redraw()
    {
        teamUserItem.updateData(new BaseUserItemVo(Proxy.luckyBagTipProxy.LuckyBagname, Proxy.luckyBagTipProxy.headImage, Proxy.luckyBagTipProxy.headBox, Proxy.luckyBagTipProxy.vipLevel));
        // Other chat types update only the header.
        if (Proxy.luckyBagTipProxy.chatType == CHAT_INFO_TYPE.RED_BAG)
        {
            redrawRedBag();
        }
        else if (Proxy.luckyBagTipProxy.chatType == CHAT_INFO_TYPE.ARMY_REQUEST)
        {
            redrawArmyRequest();
        }
    }

    void redrawArmyRequest()
    {
        bg.spriteName = "goodRecond";
        redrawArmyRequestList();
    }

    void redrawArmyRequestList()
    {
        getLabel.text = string.Empty;
        redrawArmyRequestBag();
    }

    void redrawArmyRequestBag()
    {
        luckyBagGeted.SetActive(false);
        luckyBagGet.SetActive(true);
        userItemList.Clear();
        for (int i = 0; i < Proxy.luckyBagTipProxy.useArmyHelpList.Count; i++)
        {
            userItemList.Add(new UserLuckyBagItemVo(Proxy.luckyBagTipProxy.useArmyHelpList[i]));
        }
        userGrid.flushData();
        userItems.ResetPosition();
    }

    void redrawRedBag()
    {
        bg.spriteName = "army_luckyBagBg";
        // States other than SUCCESS and ALEADY_FINISH change only the background and leave the
        // panels as they were.
        if (Proxy.luckyBagTipProxy.getSuccess == ARMY_RED_GET_STATE.SUCCESS)
        {
            redrawLuckyBagUserList();
        }
        else if (Proxy.luckyBagTipProxy.getSuccess == ARMY_RED_GET_STATE.ALEADY_FINISH)
        {
            redrawArmyEmpty();
        }
    }

    public void redrawLuckyBagUserList()
    {

        redrawArmyUserList();
        redrawArmyUserBag();
    }

    private void redrawArmyEmpty()
    {
        luckyBagGeted.SetActive(true);
        luckyBagGet.SetActive(false);
        // The label depends on whether the player's uid is in the log, so a player who claimed
        // earlier is told so, and anyone else learns the bag ran out.
        if (Proxy.luckyBagTipProxy.useList.Exists(x => x.uid == Model.userVo.uid))
        {
            luckyBagLabel.text = "红包已经领取拉！";
        }
        else
        {
            luckyBagLabel.text = "手慢了，红包已经派完了！";

        }
    }

    private void redrawArmyUserBag()
    {
        // Counts against a fixed 6 bags, matching the 6 limit used by LuckyBagItem, e.g. 4 log
        // entries leave 2.
        int leftCount = 6 - Proxy.luckyBagTipProxy.useList.Count;
        Debug.Log(Proxy.luckyBagTipProxy.useList.Count + "红包个数的多少");
        getLabel.text = string.Format("6个红包,还剩{0}个", leftCount);
    }

    private void redrawArmyUserList()
    {
        // Switches to the list panel, builds one row per log entry and scrolls back to the start.
        luckyBagGeted.SetActive(false);
        luckyBagGet.SetActive(true);
        userItemList.Clear();
        for (int i = 0; i < Proxy.luckyBagTipProxy.useList.Count; i++)
        {
            userItemList.Add(new UserLuckyBagItemVo(Proxy.luckyBagTipProxy.useList[i]));
        }
        userGrid.flushData();
        userItems.ResetPosition();
    }

}
