/*
 * Army main panel with five tabs. redraw rebuilds the tab list from tabNames, flushes tabGrid,
 * then hides the chat, member, shop and task panels and acts on Proxy.armyProxy.selectedTab. Chat
 * and member show their panel, shop and task only send a request, and rank opens the rank view on
 * its army list. selectTab is the entry point for tab clicks and redraws only when the tab
 * actually changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArmyPanel : MonoBehaviour
{
    public SwitchComponent switchComponent;
    private bool isInit;
    public DataGroup tabGrid;
    public List<ArmyTabItemVo> tabList;
    private Dictionary<ArmyTabEnum, string> tabNames;

    public ChatPanel chatPanel;
    public MenberPanel menberPanel;
    public ArmyShopPanel armyShopPanel;
    public ArmyGoodPanel armyGoodPanel;
    //每页显示的数量
    private static int armyItemsNum = 5;

    /// <summary>
    /// Tab names are filled in the constructor so tabNames exists before init or any redraw uses
    /// it.
    /// </summary>
    public ArmyPanel()
    {
        tabList = new List<ArmyTabItemVo>();
        Dictionary<ArmyTabEnum, string> temp = new Dictionary<ArmyTabEnum, string>();
        temp.Add(ArmyTabEnum.chat, "互动");
        temp.Add(ArmyTabEnum.good, "任务");
        temp.Add(ArmyTabEnum.armyShop, "商店");
        temp.Add(ArmyTabEnum.menber, "成员");
        temp.Add(ArmyTabEnum.rank, "排行");
        tabNames = temp;
    }

    private void init()
    {
        if (isInit) { return; }
        isInit = true;

        Utils.addUIItemComponent(this, new string[]
        {
            "chatPanel",
            "menberPanel",
            "armyGoodPanel",
            "armyShopPanel",
        }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] {
            "tabGrid",
        }, "tab");
        // tabGrid keeps this list instance, which redrawTabInfo clears and refills.
        this.tabGrid.init(tabList, typeof(ArmyTabItem));
    }

    void Awake()
    {
        this.init();
    }
    public void show()
    {
        this.init();
        this.gameObject.SetActive(true);
        redraw();
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    public void redraw()
    {
        this.redrawTabInfo();
        this.redrawTabPanel();
    }

    public void selectTab(ArmyTabEnum armyTabEnum)
    {
        // Clicking the current tab does nothing, which also avoids resending its request.
        if (Proxy.armyProxy.selectedTab == armyTabEnum)
        {
            return;
        }

        Proxy.armyProxy.selectedTab = armyTabEnum;
        this.redraw();
    }

    private void redrawTabInfo()
    {
        tabList.Clear();
        Dictionary<ArmyTabEnum, string>.Enumerator iter = tabNames.GetEnumerator();
        while (iter.MoveNext())
        {
            ArmyTabEnum armyTabEnum = iter.Current.Key;
            string tabName = iter.Current.Value;
            tabList.Add(new ArmyTabItemVo(tabName, armyTabEnum));
        }
        this.tabGrid.flushData();
    }

    private void redrawTabPanel()
    {
        // All four panels are hidden first so that only the selected tab's panel can remain
        // visible.
        this.menberPanel.hide();
        this.chatPanel.hide();
        this.armyShopPanel.hide();
        this.armyGoodPanel.hide();

        switch (Proxy.armyProxy.selectedTab)
        {

            case ArmyTabEnum.chat:
                 // Sets the chat page size to 20 before the request, which is then sent with 0 and
                 // this size.
                 Proxy.armyProxy.UpItemNum = 20;
                new ArmyChatInfoListRqst(0, Proxy.armyProxy.UpItemNum, false).send();
                this.chatPanel.show();
                break;
            case ArmyTabEnum.menber:
                this.menberPanel.show();
                break;
            case ArmyTabEnum.armyShop:
                // The shop and task panels are not shown here; these branches only send their
                // request.
                new BaseRqst(protocol.MSG.ArmyShopList).send();
                break;
            case ArmyTabEnum.good:
                new BaseRqst(protocol.MSG.ArmyDevoteInfo).send();
                break;
            case ArmyTabEnum.rank:
                Proxy.rankProxy.show();
                Proxy.rankProxy.view.OnClickArmyRank();
                break;
            default:
                break;
        }
    }


}
