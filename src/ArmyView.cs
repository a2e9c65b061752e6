/*
 * Drives the army screen. Awake sets up the currency bar entries, child panels and back button
 * once, and show chooses between the army list and the army panel. When armyId is 0, the list
 * panel is shown and the army panel hidden. Otherwise a tab is picked from armyShowType and an
 * ArmyUserList request is sent, and no panel is toggled here. hide closes the currency bar that
 * show opened.
 */
using protocol;
using System.Collections.Generic;
using UnityEngine;
public class ArmyView : ModuleBaseView
{

    public ArmyListPanel armyListPanel;
    public ArmyPanel armyPanel;
    public GameObject btnBack;
    private bool isInit;

    private List<CommonItem> commonItems = new List<CommonItem>();

    private void init()
    {
        // Guards against a second run, so the item list and the click handler are built only once
        // even if init is called again.
        if (isInit)
        {
            return;
        }
        isInit = true;

        commonItems.Clear();

        List<ITEM_TYPE> itemTypes = new List<ITEM_TYPE>() { ITEM_TYPE.ITEM, ITEM_TYPE.DIAM, ITEM_TYPE.GOLD, ITEM_TYPE.COIN};
        // Types and ids are paired by index up to itemTypes.Count, so ITEM gets id 1 and DIAM,
        // GOLD and COIN each get id 0.
        List<int> itemIds = new List<int>() { 1, 0, 0, 0, 0 };
        for (int i = 0; i < itemTypes.Count; i++)
        {
            CommonItem item = new CommonItem();
            item.ItemType = itemTypes[i];
            item.ItemId = itemIds[i];
            commonItems.Add(item);
        }

        Utils.addUIItemComponent(this, new string[]{ "armyListPanel", "armyPanel" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[]{"btnBack"}, string.Empty);
        UIEventListener.Get(btnBack).onClick = onClickBack;
    }

    private void onClickBack(GameObject go)
    {
        Proxy.armyProxy.hide();
    }


    void Awake()
    {
        init();

    }

    public override void show()
    {
        base.show();

        Proxy.userMoneyProxy.show(commonItems);
        if (Model.armyVo.armyId==0)
        {
            armyListPanel.show();
            armyPanel.hide();
        }
        else
        {
            // The tab is stored before the ArmyUserList request is sent.
            if(Proxy.armyProxy.armyShowType==ArmyShowType.Good)
            {
                Proxy.armyProxy.selectedTab = ArmyTabEnum.chat;
            }
            else
            {
                Proxy.armyProxy.selectedTab = ArmyTabEnum.armyShop;
            }
            BaseRqst req = new BaseRqst(MSG.ArmyUserList);
            req.send();
        }
        
    }

    /// <summary>
    /// Repeats the armyId branch of show but leaves selectedTab and the currency bar untouched.
    /// </summary>
    public void showArmy()
    {
        if (Model.armyVo.armyId==0)
        {
            armyListPanel.show();
            armyPanel.hide();
        }
        else
        {
            BaseRqst req = new BaseRqst(MSG.ArmyUserList);
            req.send();
        }
    }

    public override void hide()
    {
        base.hide();

        Proxy.userMoneyProxy.hide();

    }

}
