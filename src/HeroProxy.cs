/*
 * Keeps the hero screen's state: the selected state, tab and the selected item id for each tab,
 * plus lookup tables built once in init from BaseData. init groups carryable tools, open decor
 * skins by decor type, open hero skins by hero id, and spar shop entries by item type or, for
 * decor skins, by the skin's own type. It also registers for equip responses and buy events; those
 * handlers update Model.userVo where the response carries data and then redraw only the panels of
 * the view that are active. Panels read the selection through getSelectedItemId and
 * getSelectedItemType, which both follow selectedTab.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using protocol;


public class HeroProxy : UIProxy<HeroView>
{

    public HeroStateEnum selectedState = HeroStateEnum.hero;
    public HeroTabEnum selectedTab = HeroTabEnum.role;

    public int selectedHero;
    public int selectedSkin;

    /// <summary>
    /// Tools whose WhetherCarry is 1, in BaseData.ToolBaseMap enumeration order; HeroPropPanel
    /// lists these on the prop tab.
    /// </summary>
    public List<ToolBaseVo> carryToolBaseVos = new List<ToolBaseVo>();
    public List<HeroSkinBaseVo> openHeroSkinBaseVos = new List<HeroSkinBaseVo>();

    /// <summary>
    /// Open hero skins grouped by HeroId; getHeroSkinBaseVos reads this.
    /// </summary>
    Dictionary<int, List<HeroSkinBaseVo>> heroId2HeroSkinBaseVo
        = new Dictionary<int, List<HeroSkinBaseVo>>();

    Dictionary<DECOR_SKIN_TYPE, List<DecorateSkinBaseVo>> type2DecorateSkinBaseVo
        = new Dictionary<DECOR_SKIN_TYPE, List<DecorateSkinBaseVo>>();

    /// <summary>
    /// Spar shop entries for all item types except decor skins, keyed by the entry's Type.
    /// </summary>
    Dictionary<ITEM_TYPE, List<SparShopBaseVo>> itemType2SparShopBaseVos
        = new Dictionary<ITEM_TYPE, List<SparShopBaseVo>>();

    /// <summary>
    /// Decor skin spar shop entries, keyed by the type of the decor skin they sell rather than by
    /// the shop entry's type.
    /// </summary>
    Dictionary<DECOR_SKIN_TYPE, List<SparShopBaseVo>> decorSkinType2SparShopBaseVos
        = new Dictionary<DECOR_SKIN_TYPE, List<SparShopBaseVo>>();

    /// <summary>
    /// Only these six tabs map to a decor type; role and prop are absent, so getDecorSkinType
    /// returns DECOR_SKIN_NONE for them.
    /// </summary>
    Dictionary<HeroTabEnum, DECOR_SKIN_TYPE> tabEnum2DecorSkinType = new Dictionary<HeroTabEnum, DECOR_SKIN_TYPE>()
    {
        { HeroTabEnum.bubble, DECOR_SKIN_TYPE.BUBBLE },
        { HeroTabEnum.nickname, DECOR_SKIN_TYPE.NAME_BOX },
        { HeroTabEnum.foreground, DECOR_SKIN_TYPE.FOREGROUND },
        { HeroTabEnum.background, DECOR_SKIN_TYPE.BACKGROUND },
        { HeroTabEnum.flag, DECOR_SKIN_TYPE.LEVEL_FLAG },
        { HeroTabEnum.phantom, DECOR_SKIN_TYPE.PHANTOM }
    };

    /// <summary>
    /// Holds the selected item id per tab, with 0 meaning nothing selected. getItemId indexes this
    /// without a check, so a tab missing from these eight keys would throw KeyNotFoundException.
    /// </summary>
    private Dictionary<HeroTabEnum, int> heroTabEnum2ItemId
        = new Dictionary<HeroTabEnum, int>()
    {
        { HeroTabEnum.role, 0 },
        { HeroTabEnum.bubble, 0 },
        { HeroTabEnum.prop, 0 },
        { HeroTabEnum.nickname, 0 },
        { HeroTabEnum.foreground, 0 },
        { HeroTabEnum.background, 0 },
        { HeroTabEnum.flag, 0 },
        { HeroTabEnum.phantom, 0 }
    };

    /// <summary>
    /// Replaced as a whole by each spar shop response; getSparRemainCount uses it to count
    /// purchases.
    /// </summary>
    public List<CommonSparShopItem> commonSparShopItems = new List<CommonSparShopItem>();


    protected override void init()
    {
        // base.init runs before the tables are filled and the listeners are added.
        base.init();

        foreach (ToolBaseVo toolBaseVo in BaseData.ToolBaseMap.Values)
        {
            if (toolBaseVo.WhetherCarry == 1)
            {
                carryToolBaseVos.Add(toolBaseVo);
            }
        }

        foreach (DecorateSkinBaseVo decorateSkinBaseVo in BaseData.DecorateSkinBaseMap.Values)
        {
            if (decorateSkinBaseVo.IsOpen != 1)
            {
                continue;
            }
            // The numeric Type from the base data is cast straight to the enum and used as the
            // grouping key.
            DECOR_SKIN_TYPE decorSkinType = (DECOR_SKIN_TYPE)decorateSkinBaseVo.Type;
            if (!type2DecorateSkinBaseVo.ContainsKey(decorSkinType))
            {
                type2DecorateSkinBaseVo.Add(decorSkinType, new List<DecorateSkinBaseVo>());
            }
            type2DecorateSkinBaseVo[decorSkinType].Add(decorateSkinBaseVo);

        }

        foreach (HeroSkinBaseVo heroSkinBaseVo in BaseData.HeroSkinBaseMap.Values)
        {
            if (heroSkinBaseVo.IsOpen != 1)
            {
                continue;
            }
            if (!heroId2HeroSkinBaseVo.ContainsKey(heroSkinBaseVo.HeroId))
            {
                heroId2HeroSkinBaseVo.Add(heroSkinBaseVo.HeroId, new List<HeroSkinBaseVo>());
            }
            heroId2HeroSkinBaseVo[heroSkinBaseVo.HeroId].Add(heroSkinBaseVo);
        }

        foreach (SparShopBaseVo sparShopBaseVo in BaseData.SparShopBaseMap.Values)
        {
            ITEM_TYPE itemType = (ITEM_TYPE)sparShopBaseVo.Type;
            if (itemType == ITEM_TYPE.DECOR_SKIN)
            {
                // A decor skin shop entry finds its skin through TypeId, and the skin's Type
                // decides which decor bucket it joins.
                DecorateSkinBaseVo decorateSkinBaseVo = BaseData.DecorateSkinBaseMap[sparShopBaseVo.TypeId];
                DECOR_SKIN_TYPE decorSkinType = (DECOR_SKIN_TYPE)decorateSkinBaseVo.Type;
                if (!decorSkinType2SparShopBaseVos.ContainsKey(decorSkinType))
                {
                    decorSkinType2SparShopBaseVos.Add(decorSkinType, new List<SparShopBaseVo>());
                }
                decorSkinType2SparShopBaseVos[decorSkinType].Add(sparShopBaseVo);
            }
            else
            {
                if (!itemType2SparShopBaseVos.ContainsKey(itemType))
                {
                    itemType2SparShopBaseVos.Add(itemType, new List<SparShopBaseVo>());
                }
                itemType2SparShopBaseVos[itemType].Add(sparShopBaseVo);
            }
        }

        MsgManager.Instance.addEventListener(MSG.SkinEquip, onSkinEquip);
        MsgManager.Instance.addEventListener(MSG.ToolEquip, onToolEquip);
        MsgManager.Instance.addEventListener(MSG.ToolUnEquip, onToolUnEquip);
        MsgManager.Instance.addEventListener(MSG.DecorSkinEquip, onDecorSkinEquip);
        MsgManager.Instance.addEventListener(MSG.SparShopGet, onSparShopGet);
        Model.eventManager.addEventListener(BaseEvent.BuyHeroSuccess, onBuyHeroSuccess);
        Model.eventManager.addEventListener(BaseEvent.BuySkinSuccess, onBuySkinSuccess);
        Model.eventManager.addEventListener(BaseEvent.BuyToolSuccess, onBuyToolSuccess);
        Model.eventManager.addEventListener(BaseEvent.BuyDecorSkinSuccess, onBuyDecorSkinSuccess);
    }


    #region [HANDLE_EVENT]


    private void onSkinEquip(GameEventArgs e)
    {
        // Both the updated hero list and the skin id are applied: the id is read from the request
        // NetManager returns for MSG.SkinEquip and becomes the selected item id of the current
        // tab.
        SkinEquipResponse skinEquipResponse = ((Message)e.data).response.skinEquipResponse;
        Model.userVo.update(skinEquipResponse.heroListUpdate);

        SkinEquipRequest skinEquipRequest = NetManager.Instance.getRqstMessage(MSG.SkinEquip).request.skinEquipRequest;
        Proxy.heroProxy.updateSelectedItemId(skinEquipRequest.skinId);

        if (view.heroSelectPanel.gameObject.activeInHierarchy)
        {
            view.heroSelectPanel.redraw();
            // The text tip is shown only when the hero select panel is active.
            Proxy.textTipProxy.addText("装备成功");
        }
        if (view.gameObject.activeInHierarchy)
        {
            view.redrawUserShowItem();
        }
    }

    private void onToolEquip(GameEventArgs e)
    {
        ToolEquipResponse toolEquipResponse = ((Message)e.data).response.toolEquipResponse;
        // The tool bar grids from the response replace the user's grid list before any panel
        // redraws, so the redraws read the new grids.
        Model.userVo.commonToolGridList = toolEquipResponse.grids;

        if (view.gameObject.activeInHierarchy)
        {
            view.redrawUserShowItem();
        }
        if (view.heroPropPanel.gameObject.activeInHierarchy)
        {
            view.heroPropPanel.redraw();
            Proxy.textTipProxy.addText("装备成功");
        }
    }

    private void onToolUnEquip(GameEventArgs e)
    {
        ToolUnEquipResponse toolUnEquipResponse = ((Message)e.data).response.toolUnEquipResponse;
        // Same update as an equip, but no text tip is shown.
        Model.userVo.commonToolGridList = toolUnEquipResponse.grids;

        if (view.gameObject.activeInHierarchy)
        {
            view.redrawUserShowItem();
        }
        if (view.heroPropPanel.gameObject.activeInHierarchy)
        {
            view.heroPropPanel.redraw();
        }
    }

    private void onDecorSkinEquip(GameEventArgs e)
    {
        DecorSkinEquipResponse decorSkinEquipResponse = ((Message)e.data).response.decorSkinEquipResponse;
        // The user's decor skin records are updated from the response before the view and prop
        // panel redraw.
        Model.userVo.update(decorSkinEquipResponse.commonDecorSkinList);

        if (view.gameObject.activeInHierarchy)
        {
            view.redrawUserShowItem();
        }
        if (view.heroPropPanel.gameObject.activeInHierarchy)
        {
            view.heroPropPanel.redraw();
            Proxy.textTipProxy.addText("装备成功");
        }
    }

    private void onSparShopGet(GameEventArgs e)
    {
        SparShopGetResponse sparShopGetResponse = ((Message)e.data).response.sparShopGetResponse;
        commonSparShopItems = sparShopGetResponse.list;
        if (view.heroSparPanel.gameObject.activeInHierarchy)
        {
            view.heroSparPanel.redraw();
        }
    }

    /// <summary>
    /// The buy-success handlers change no data here; they only redraw whichever of their panels are
    /// active.
    /// </summary>
    private void onBuyHeroSuccess(GameEventArgs e)
    {
        if (view.heroSelectPanel.gameObject.activeInHierarchy)
        {
            view.heroSelectPanel.redraw();
        }
        if (view.heroShopPanel.gameObject.activeInHierarchy)
        {
            view.heroShopPanel.redraw();
        }
    }

    private void onBuySkinSuccess(GameEventArgs e)
    {
        if (view.heroSelectPanel.gameObject.activeInHierarchy)
        {
            view.heroSelectPanel.redraw();
        }
        if (view.heroShopPanel.gameObject.activeInHierarchy)
        {
            view.heroShopPanel.redraw();
        }
    }

    private void onBuyToolSuccess(GameEventArgs e)
    {
        if (view.heroPropPanel.gameObject.activeInHierarchy)
        {
            view.heroPropPanel.redraw();
        }
        if (view.heroShopPanel.gameObject.activeInHierarchy)
        {
            view.heroShopPanel.redraw();
        }
    }

    private void onBuyDecorSkinSuccess(GameEventArgs e)
    {
        if (view.heroPropPanel.gameObject.activeInHierarchy)
        {
            view.heroPropPanel.redraw();
        }
        if (view.heroShopPanel.gameObject.activeInHierarchy)
        {
            view.heroShopPanel.redraw();
        }
    }


    #endregion [HANDLE_EVENT]


    #region [OPERATION]


    public void show(HeroStateEnum heroStateEnum)
    {
        // Opening without a tab defaults to the role tab.
        show(heroStateEnum, HeroTabEnum.role);
    }


    public void show(HeroStateEnum heroStateEnum, HeroTabEnum heroTabEnum)
    {
        // State and tab are set before show so panels read the new selection when they draw.
        selectedState = heroStateEnum;
        selectedTab = heroTabEnum;
        show();
    }

    public ITEM_TYPE getSelectedItemType()
    {
        return getItemType(selectedTab);
    }

    /// <summary>
    /// Maps a tab to an item type: role gives SKIN, prop gives TOOL and every other tab gives
    /// DECOR_SKIN, so NONE is never returned. For example, the flag tab yields DECOR_SKIN.
    /// </summary>
    public ITEM_TYPE getItemType(HeroTabEnum heroTabEnum)
    {
        ITEM_TYPE itemType = ITEM_TYPE.NONE;
        switch (heroTabEnum)
        {
            case HeroTabEnum.role:
                itemType = ITEM_TYPE.SKIN;
                break;

            case HeroTabEnum.prop:
                itemType = ITEM_TYPE.TOOL;
                break;

            default:
                itemType = ITEM_TYPE.DECOR_SKIN;
                break;
        }
        return itemType;
    }


    public List<SparShopBaseVo> getSelectedSparShopBaseVos()
    {
        List<SparShopBaseVo> sparShopBaseVos = new List<SparShopBaseVo>();
        ITEM_TYPE itemType = getSelectedItemType();
        if (itemType == ITEM_TYPE.DECOR_SKIN)
        {
            DECOR_SKIN_TYPE decorSkinType = getSelectedDecorSkinType();
            if (decorSkinType2SparShopBaseVos.ContainsKey(decorSkinType))
            {
                // Returns the cached list itself, so a caller that changes it changes the table;
                // with no entries a new empty list is returned.
                sparShopBaseVos = decorSkinType2SparShopBaseVos[decorSkinType];
            }
        }
        else
        {
            if (itemType2SparShopBaseVos.ContainsKey(itemType))
            {
                sparShopBaseVos = itemType2SparShopBaseVos[itemType];
            }
        }
        return sparShopBaseVos;
    }

    public List<DecorateSkinBaseVo> getSelectedDecorateSkinBaseVos()
    {
        DECOR_SKIN_TYPE decorSkinType = getSelectedDecorSkinType();
        // Returns null, not an empty list, when no open decor skins have this type, including the
        // DECOR_SKIN_NONE of the role and prop tabs.
        return type2DecorateSkinBaseVo.ContainsKey(decorSkinType) ? type2DecorateSkinBaseVo[decorSkinType] : null;
    }

    public DECOR_SKIN_TYPE getSelectedDecorSkinType()
    {
        return getDecorSkinType(selectedTab);
    }

    public DECOR_SKIN_TYPE getDecorSkinType(HeroTabEnum heroTabEnum)
    {
        return tabEnum2DecorSkinType.ContainsKey(heroTabEnum) ? tabEnum2DecorSkinType[heroTabEnum] : DECOR_SKIN_TYPE.DECOR_SKIN_NONE;
    }

    /// <summary>
    /// Reverse lookup of tabEnum2DecorSkinType that falls back to the bubble tab when no tab maps
    /// to the type, such as DECOR_SKIN_NONE.
    /// </summary>
    public HeroTabEnum getHeroTabEnum(DECOR_SKIN_TYPE decorSkinType)
    {
        HeroTabEnum heroTabEnum = HeroTabEnum.bubble;
        foreach (KeyValuePair<HeroTabEnum, DECOR_SKIN_TYPE> keyValuePair in tabEnum2DecorSkinType)
        {
            if (keyValuePair.Value == decorSkinType)
            {
                heroTabEnum = keyValuePair.Key;
                break;
            }
        }
        return heroTabEnum;
    }

    public List<HeroSkinBaseVo> getHeroSkinBaseVos(int heroId = 0)
    {
        // A non-zero id returns that hero's cached list or a new empty one; 0 returns a new list
        // joining every hero's skins.
        if (heroId != 0)
        {
            return heroId2HeroSkinBaseVo.ContainsKey(heroId) ? heroId2HeroSkinBaseVo[heroId] : new List<HeroSkinBaseVo>();
        }
        List<HeroSkinBaseVo> heroSkinBaseVos = new List<HeroSkinBaseVo>();
        foreach (List<HeroSkinBaseVo> temp in heroId2HeroSkinBaseVo.Values)
        {
            heroSkinBaseVos.AddRange(temp);
        }
        return heroSkinBaseVos;
    }


    /// <summary>
    /// Builds one entry per decor tab whose selected id is a key of DecorateSkinBaseMap; role and
    /// prop are skipped, and so is an id of 0 unless it is a key. The entry's type comes from the
    /// skin's base data, not from the tab.
    /// </summary>
    public List<BattleDecorSkin> getBattleDecorSkins()
    {
        List<BattleDecorSkin> battleDecorSkins = new List<BattleDecorSkin>();
        foreach (KeyValuePair<HeroTabEnum, int> keyValuePair in heroTabEnum2ItemId)
        {
            HeroTabEnum heroTabEnum = keyValuePair.Key;
            int itemId = keyValuePair.Value;
            ITEM_TYPE itemType = getItemType(heroTabEnum);
            if (itemType != ITEM_TYPE.DECOR_SKIN)
            {
                continue;
            }
            if (!BaseData.DecorateSkinBaseMap.ContainsKey(itemId))
            {
                continue;
            }
            DecorateSkinBaseVo decorateSkinBaseVo = BaseData.DecorateSkinBaseMap[itemId];

            BattleDecorSkin battleDecorSkin = new BattleDecorSkin();
            battleDecorSkin.decorSkinId = itemId;
            battleDecorSkin.decorSkinType = (DECOR_SKIN_TYPE)decorateSkinBaseVo.Type;
            battleDecorSkins.Add(battleDecorSkin);
        }
        return battleDecorSkins;
    }


    #endregion [OPERATION]


    #region [SELECTED_ITEM_ID]


    public void initItemIds()
    {
        // Walks every HeroTabEnum value, resetting each tab's selection from what the user has
        // equipped.
        IEnumerator o = Enum.GetValues(typeof(HeroTabEnum)).GetEnumerator();
        while(o.MoveNext())
        {
            HeroTabEnum heroTabEnum = (HeroTabEnum)o.Current;
            initItemId(heroTabEnum);
        }
    }

    private void initItemId(HeroTabEnum heroTabEnum)
    {
        int itemId = 0;
        switch (heroTabEnum)
        {
            case HeroTabEnum.role:
                // The role tab starts on the user's current skin; the prop tab keeps 0.
                itemId = Model.userVo.getCurSkinId();
                break;

            case HeroTabEnum.prop:
                break;

            default:
                DECOR_SKIN_TYPE decorSkinType = Proxy.heroProxy.getDecorSkinType(heroTabEnum);
                IEnumerator p = Model.userVo.id2CommonDecorSkin.Values.GetEnumerator();
                while(p.MoveNext())
                {
                    CommonDecorSkin commonDecorSkin = (CommonDecorSkin)p.Current;
                    // Takes the first equipped decor skin, in dictionary enumeration order, whose
                    // base Type matches the tab's decor type; if none matches the tab gets 0.
                    if (commonDecorSkin.IsEquip && BaseData.DecorateSkinBaseMap[commonDecorSkin.DecorSkinId].Type == (int)decorSkinType)
                    {
                        itemId = commonDecorSkin.DecorSkinId;
                        break;
                    }
                }
                break;
        }
        updateItemId(heroTabEnum, itemId);
    }

    public void initSelectedItemId()
    {
        initItemId(selectedTab);
    }

    private void updateItemId(HeroTabEnum heroTabEnum, int itemId)
    {
        // The indexer adds the tab if absent and overwrites it otherwise.
        heroTabEnum2ItemId[heroTabEnum] = itemId;
    }

    public void updateSelectedItemId(int itemId)
    {
        updateItemId(selectedTab, itemId);
    }


    public int getItemId(HeroTabEnum heroTabEnum)
    {
        return heroTabEnum2ItemId[heroTabEnum];
    }

    public int getSelectedItemId()
    {
        return getItemId(selectedTab);
    }

    #endregion [SELECTED_ITEM_ID]


    public void equipTool(int index, int toolId)
    {
        // With a count of 0 or below, a text tip is shown and no request is sent.
        int count = Model.userVo.getItemValue(ITEM_TYPE.TOOL, toolId);
        if (count <= 0)
        {
            Proxy.textTipProxy.addText("请先购买该道具");
            return;
        }
        new ToolEquipRqst(index, toolId).send();
    }

    public void unequipTool(int toolId)
    {
        int index = Model.userVo.getToolBarIndex(toolId);
        // The unequip request is sent only for a non-zero tool id whose tool bar index is in 0 to
        // 3; otherwise nothing happens and no tip is shown.
        if (toolId != 0 && index >= 0 && index <= 3)
        {
            new ToolUnEquipRqst(index).send();
        }
    }

    public CommonSparShopItem getCommonSparShopItem(int id)
    {
        // Linear scan returning the first item with the id, or null when there is none.
        for (int i = 0; i < commonSparShopItems.Count; i++)
        {
            if (commonSparShopItems[i].id == id)
            {
                return commonSparShopItems[i];
            }
        }
        return null;
    }

    public int getSparRemainCount(int id)
    {
        SparShopBaseVo sparShopBaseVo = BaseData.SparShopBaseMap[id];
        // The remaining count is LimitNum minus the number bought: LimitNum 5 with num 2 gives 3,
        // and with no record for the id it stays 5.
        int count = sparShopBaseVo.LimitNum;
        CommonSparShopItem commonSparShopItem = getCommonSparShopItem(id);
        if (commonSparShopItem != null)
        {
            count = sparShopBaseVo.LimitNum - commonSparShopItem.num;
        }
        return count;
    }


}
