/*
 * Root view of the hero screen. It switches the select, prop, shop and spark panels by state and
 * tab, and keeps the player preview in sync. show clears the drag copy and description panel,
 * resets item ids, shows the money bar, requests spark shop data in the spar state, and then
 * redraws. redraw builds the tab grid first because in the spar state that step can rewrite
 * selectedTab, which redrawState and the preview then read. Panels call back into
 * redrawUserShowItem and tryShowPhantom after changing the selection. onPressTool and
 * onUnPressTool handle tool drag and drop between slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroView : ModuleBaseView
{
    public GameObject btnBack;
    public HeroUserShowItem heroUserShowItem;
    public BaseToolItem heroDragToolItem;
    public DataGroup tabGrid;

    public HeroSelectPanel heroSelectPanel;
    public HeroPropPanel heroPropPanel;
    public HeroShopPanel heroShopPanel;
    public HeroSparPanel heroSparPanel;
    public HeroDescPanel heroDescPanel;

    public List<HeroTabItemVo> tabList = new List<HeroTabItemVo>();
    void Awake()
    {
        Utils.addUIItemComponent(this, new[] { "heroSelectPanel", "heroPropPanel", "heroShopPanel", "heroUserShowItem", "heroDragToolItem", "heroDescPanel", "heroSparPanel" }, string.Empty);
        Utils.setUiItemWithSameName(this, new[] { "btnBack", "tabGrid" }, string.Empty);
        tabGrid.init(tabList, typeof(HeroTabItem));

        UIEventListener.Get(btnBack).onClick = onClickBack;
    }


    void onClickBack(GameObject go)
    {
        Proxy.heroProxy.hide();
    }
    public override void show()
    {
        base.show();
        // Clears the drag copy so it does not linger from an earlier visit.
        heroDragToolItem.updateData(null);
        heroDescPanel.hide();
        Proxy.heroProxy.initItemIds();
        Proxy.userMoneyProxy.show();
        if (Proxy.heroProxy.selectedState == HeroStateEnum.spar)
        {
            new BaseRqst(protocol.MSG.SparShopGet).send();
        }
        redraw();
    }
    public override void hide()
    {
        base.hide();
        Proxy.userMoneyProxy.hide();
        // On leaving, sends the battle option with the current create-team flag and restores the
        // model from any phantom.
        new BattleOptionChangeRqst(Proxy.battlePrepareProxy.isCreatTeam).send();
        heroUserShowItem.hidePhantom();
    }
    public void onPressTool(int toolId, Vector3 position)
    {
        heroDragToolItem.updateData(new BaseToolItemVo(toolId));
        heroDragToolItem.transform.position = position;
        // Sends OnDragStart to the copy through UICamera so that the drag carries on with the
        // copy.
        UICamera.Notify(heroDragToolItem.gameObject, "OnDragStart", null);
    }
    public void onUnPressTool(int toolId, bool needUnequip)
    {
        heroDragToolItem.updateData(null);
        // The object under the pointer at release is the drop target. Only a HeroToolItem counts
        // as a slot.
        GameObject hoveredGameObject = UICamera.hoveredObject;
        HeroToolItem heroToolItem = hoveredGameObject != null ? hoveredGameObject.GetComponent<HeroToolItem>() : null;
        if (heroToolItem != null)
        {
            int toolId2 = heroToolItem.heroToolItemVo.toolId;//这个格子之前有没道具
            // Dropping a tool onto a slot that already holds that tool changes nothing.
            if (toolId == toolId2)
            {
                return;
            }
            Proxy.heroProxy.equipTool(heroToolItem.index, toolId);

            int toolBarIndex = Model.userVo.getToolBarIndex(toolId);
            // Swaps tools when the target slot held another tool and getToolBarIndex gives 0 to 3.
            // For example, dropping tool 7, at index 1, onto a slot holding tool 9 equips 7 there
            // and 9 at index 1.
            if (toolId2 != 0 && toolBarIndex >= 0 && toolBarIndex <= 3)
            {//放到4个道具栏上，把之前的道具换到该道具栏
                Proxy.heroProxy.equipTool(toolBarIndex, toolId2);
            }
        }
        else if (needUnequip)
        {//没放在合理的地方
            Proxy.heroProxy.unequipTool(toolId);
        }
    }
    public void selectTab(HeroTabEnum heroTabEnum)
    {
        if (Proxy.heroProxy.selectedTab == heroTabEnum)
        {
            return;
        }

        // In the hero state, switching tabs resets the selected item ids, so a preview from one
        // tab does not carry into another.
        if (Proxy.heroProxy.selectedState == HeroStateEnum.hero)
        {
            Proxy.heroProxy.initSelectedItemId();
        }

        Proxy.heroProxy.selectedTab = heroTabEnum;
        redraw();
    }
    public void redraw()
    {
        redrawTabGrid();
        redrawState();
        redrawUserShowItem();
    }
    void redrawTabGrid()
    {
        tabList.Clear();

        HeroStateEnum heroStateEnum = Proxy.heroProxy.selectedState;
        // In the spar state, the tabs come from the item types present in the spark shop table,
        // with no duplicates and in first-seen order. Hero and skin rows both map to the role tab,
        // and decor skins map by their decor type.
        if (heroStateEnum == HeroStateEnum.spar)
        {
            List<HeroTabEnum> list = new List<HeroTabEnum>();
            foreach (SparShopBaseVo sparShopBaseVo in BaseData.SparShopBaseMap.Values)
            {
                protocol.ITEM_TYPE itemType = (protocol.ITEM_TYPE)sparShopBaseVo.Type;
                switch (itemType)
                {
                    case protocol.ITEM_TYPE.HERO:
                    case protocol.ITEM_TYPE.SKIN:
                        if (!list.Contains(HeroTabEnum.role))
                        {
                            list.Add(HeroTabEnum.role);
                        }
                        break;
                    case protocol.ITEM_TYPE.TOOL:
                        if (!list.Contains(HeroTabEnum.prop))
                        {
                            list.Add(HeroTabEnum.prop);
                        }
                        break;
                    case protocol.ITEM_TYPE.DECOR_SKIN:
                        DecorateSkinBaseVo decorateSkinBaseVo = BaseData.DecorateSkinBaseMap[sparShopBaseVo.TypeId];
                        HeroTabEnum p = Proxy.heroProxy.getHeroTabEnum((protocol.DECOR_SKIN_TYPE)decorateSkinBaseVo.Type);
                        if (!list.Contains(p))
                        {
                            list.Add(p);
                        }
                        break;
                }
            }
            //将继承过来的左边Tab限制在火花里
            if (!list.Contains(Proxy.heroProxy.selectedTab))
            {
                // Falls back to the first tab found when the current tab has no spark entries.
                Proxy.heroProxy.selectedTab = list[0];
            }
            for (int i = 0; i < list.Count; i++)
            {
                tabList.Add(new HeroTabItemVo(list[i]));
            }
        }
        else
        {
            // Every other state shows one tab for every enum value.
            foreach (HeroTabEnum heroTabEnum in Enum.GetValues(typeof(HeroTabEnum)))
            {
                tabList.Add(new HeroTabItemVo(heroTabEnum));
            }
        }

        tabGrid.flushData();
    }
    void redrawState()
    {
        switch (Proxy.heroProxy.selectedState)
        {
            case HeroStateEnum.hero:
                // In the hero state, the role tab shows the select panel and any other tab shows
                // the prop panel.
                if (Proxy.heroProxy.selectedTab == HeroTabEnum.role)
                {
                    heroSelectPanel.show();
                    heroPropPanel.hide();
                }
                else
                {
                    heroSelectPanel.hide();
                    heroPropPanel.show();
                }
                heroShopPanel.hide();
                heroSparPanel.hide();
                break;
            case HeroStateEnum.shop:
                heroSelectPanel.hide();
                heroPropPanel.hide();
                heroShopPanel.show();
                heroSparPanel.hide();
                break;
            case HeroStateEnum.spar:
                heroSelectPanel.hide();
                heroPropPanel.hide();
                heroShopPanel.hide();
                heroSparPanel.show();
                break;
        }
    }
    public void redrawUserShowItem()
    {
        protocol.CommonUser commonUser = Model.userVo.commonUser;
        // Hides the phantom before rebuilding, so the preview always comes back as the model with
        // the role tab's item as its skin.
        heroUserShowItem.hidePhantom();
        heroUserShowItem.updateData(new HeroUserShowItemVo(Proxy.heroProxy.getItemId(HeroTabEnum.role), commonUser.name, commonUser.level, Model.userVo.commonToolGridList, Proxy.heroProxy.getBattleDecorSkins()));
    }
    public void tryShowPhantom()
    {
        // The phantom plays only on the phantom tab, and only when the preview's phantom index
        // differs from the default phantom decor skin. Otherwise it is hidden.
        if (Proxy.heroProxy.selectedTab == HeroTabEnum.phantom && heroUserShowItem.heroUserShowItemVo.phantomIndex != Proxy.userProxy.defaultType2DecorSkinId[protocol.DECOR_SKIN_TYPE.PHANTOM])
        {
            heroUserShowItem.showPhantom();
        }
        else
        {
            heroUserShowItem.hidePhantom();
        }
    }
}
