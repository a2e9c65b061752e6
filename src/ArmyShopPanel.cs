/*
 * Army shop panel made of a tab grid, an item list panel, a user preview and a hover description
 * panel, all sharing tab and selected-item state with the hero proxy. Showing the panel resets the
 * hero proxy's tab to bubble. Each redraw rebuilds the tabs from the army shop table, falls back
 * to the first available tab when the selected one has no entries, refreshes the user preview and
 * shows the item list. Selecting a tab or an item writes the hero proxy first and then redraws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using protocol;

public class ArmyShopPanel : MonoBehaviour
{
    private bool isInit;
    public DataGroup tabGrid;
    public ArmyHeroShopPanel armyheroSparPanel;
    public HeroUserShowItem heroUserShowItem;
    public HeroDescPanel heroDescPanel;
    public List<ArmyHeroTabItemVo> tabList = new List<ArmyHeroTabItemVo>();

    /// <summary>
    /// Guarded so that the Awake call and any earlier outside call bind the children only once.
    /// </summary>
    public void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "tabGrid" });
        Utils.addUIItemComponent(this, new string[] { "armyheroSparPanel", "heroUserShowItem", "heroDescPanel" });
        tabGrid.init(tabList, typeof(ArmyHeroTabItem));
    }

    private void Awake()
    {
        init();
    }

    public void show()
    {
        gameObject.SetActive(true);
        // If the army shop has no bubble entries, redrawTabGrid replaces this tab with the first
        // available one.
        Proxy.heroProxy.selectedTab = HeroTabEnum.bubble;
        redraw();
    }

    public void redraw()
    {
        redrawTabGrid();
        redrawUserShowItem();
        armyheroSparPanel.show();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reselecting the current tab does nothing. In hero state the selected item id is reset before
    /// the tab switches.
    /// </summary>
    public void selectTab(HeroTabEnum heroTabEnum)
    {
        if (Proxy.heroProxy.selectedTab == heroTabEnum)
        {
            return;
        }
        if (Proxy.heroProxy.selectedState == HeroStateEnum.hero)
        {
            Proxy.heroProxy.initSelectedItemId();
        }
        Proxy.heroProxy.selectedTab = heroTabEnum;
        redraw();
    }

    public void selectShop(int itemId)
    {
        // Clicking the already selected item deselects it by setting the id to 0.
        if (Proxy.heroProxy.getSelectedItemId() == itemId)
        {
            Proxy.heroProxy.updateSelectedItemId(0);
        }
        else
        {
            Proxy.heroProxy.updateSelectedItemId(itemId);
        }
        redraw();
        View.armyView.armyPanel.armyShopPanel.redrawUserShowItem();
    }

    private void redrawTabGrid()
    {
        tabList.Clear();
        List<HeroTabEnum> heroTabEnums = new List<HeroTabEnum>();
        // Tabs appear in the order their first entry appears in the table. HERO and SKIN share the
        // role tab, TOOL uses the prop tab, DECOR_SKIN entries map through their skin type, and
        // other types add no tab.
        foreach (ArmyShopBaseVo armyShopBaseVo in BaseData.ArmyShopBaseMap.Values)
        {
            switch ((ITEM_TYPE) armyShopBaseVo.Type)
            {
                case ITEM_TYPE.HERO:
                case ITEM_TYPE.SKIN:
                    if (!heroTabEnums.Contains(HeroTabEnum.role))
                    {
                        heroTabEnums.Add(HeroTabEnum.role);
                    }
                    break;
                case ITEM_TYPE.TOOL:
                    if (!heroTabEnums.Contains(HeroTabEnum.prop))
                    {
                        heroTabEnums.Add(HeroTabEnum.prop);
                    }
                    break;
                case ITEM_TYPE.DECOR_SKIN:
                    DecorateSkinBaseVo decorateSkinBaseVo = BaseData.DecorateSkinBaseMap[armyShopBaseVo.TypeId];
                    HeroTabEnum heroTabEnum = Proxy.heroProxy.getHeroTabEnum((DECOR_SKIN_TYPE) decorateSkinBaseVo.Type);
                    if (!heroTabEnums.Contains(heroTabEnum))
                    {
                        heroTabEnums.Add(heroTabEnum);
                    }
                    break;
            }
        }

        // The fallback takes the first tab, so at least one qualifying shop entry is required.
        if (!heroTabEnums.Contains(Proxy.heroProxy.selectedTab))
        {
            Proxy.heroProxy.selectedTab = heroTabEnums[0];
        }
        for(int i = 0; i < heroTabEnums.Count; i++)
        {
            tabList.Add(new ArmyHeroTabItemVo(heroTabEnums[i]));
        }
        tabGrid.flushData();
    }

    public void redrawUserShowItem()
    {
        CommonUser commonUser = Model.userVo.commonUser;
        // The preview is built from the role tab's item id plus the user's name, level, tool grid
        // and battle decoration skins.
        heroUserShowItem.updateData(new HeroUserShowItemVo(Proxy.heroProxy.getItemId(HeroTabEnum.role), commonUser.name, commonUser.level, Model.userVo.commonToolGridList, Proxy.heroProxy.getBattleDecorSkins()));
    }
}
