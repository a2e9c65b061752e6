/*
 * Describes one skin, decoration skin or tool item. init resolves equip state, icon and name, and
 * initInfo decides ownership and fills costList from the base data tables. isNeedBuy is derived
 * last from that ownership result, and initCost turns up to two configured price pairs into
 * BaseCostItemVo entries.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class BasePropItemVo
{
    public string labHad;

    public string labName;

    public string icon;

    public bool isHad;

    public bool isCost;

    public bool isEquip;

    public bool selected;

    public bool isNeedBuy;

    public List<BaseCostItemVo> costList = new List<BaseCostItemVo>();

    public ITEM_TYPE itemType;

    public int itemId;

    public BasePropItemVo()
    {
    }

    public BasePropItemVo(ITEM_TYPE itemType, int itemId)
    {
        init(itemType, itemId);
    }

    protected virtual void init(ITEM_TYPE itemType, int itemId)
    {
        this.itemType = itemType;
        this.itemId = itemId;
        isEquip = Model.userVo.isEquip(itemType, itemId);
        icon = Proxy.userProxy.getItemIcon(itemType, itemId);
        labName = Proxy.userProxy.getItemName(itemType, itemId);
        initInfo(itemType, itemId);
        // Must run after initInfo, which sets isHad. Tools always count as needing purchase, other
        // types only when not owned.
        isNeedBuy = itemType == ITEM_TYPE.TOOL || !isHad;
    }

    private void initInfo(ITEM_TYPE itemType, int itemId)
    {
        // Cleared first so that calling init again does not append a second set of prices.
        costList.Clear();
        // Types other than the three below leave isHad, isCost and labHad untouched and costList
        // empty.
        switch (itemType)
        {
            case ITEM_TYPE.SKIN:
                if (Model.userVo.isSkinBuy(itemId))
                {
                    isHad = true;
                    isCost = false;
                    labHad = "已拥有";
                }
                else
                {
                    isHad = false;
                    isCost = true;
                }
                HeroSkinBaseVo heroSkinBaseVo = BaseData.HeroSkinBaseMap[itemId];
                // When the item is the hero's base skin, its price comes from the hero entry
                // instead of the skin entry.
                if (Model.userVo.getBaseSkinId(heroSkinBaseVo.HeroId) == itemId)
                {
                    HeroBaseVo heroBaseVo = BaseData.HeroBaseMap[heroSkinBaseVo.HeroId];
                    initCost(heroBaseVo.CostType, heroBaseVo.CostNum, heroBaseVo.CostType2, heroBaseVo.CostNum2);
                }
                else
                {
                    initCost(heroSkinBaseVo.CostType, heroSkinBaseVo.CostNum, heroSkinBaseVo.CostType2, heroSkinBaseVo.CostNum2);
                }
                break;
            case ITEM_TYPE.DECOR_SKIN:
                CommonDecorSkin isDecorpSkinBuy = Model.userVo.getCommonDecorSkin(itemId);
                if (isDecorpSkinBuy != null)
                {
                    isHad = true;
                    isCost = false;
                    labHad = "已拥有";
                }
                else
                {
                    isHad = false;
                    isCost = true;
                }
                DecorateSkinBaseVo decorateSkinBaseVo = BaseData.DecorateSkinBaseMap[itemId];
                initCost(decorateSkinBaseVo.CostType, decorateSkinBaseVo.CostNum, decorateSkinBaseVo.CostType2, decorateSkinBaseVo.CostNum2);
                break;
            case ITEM_TYPE.TOOL:
                int itemNum = Model.userVo.getItemValue(itemType, itemId);
                // A tool counts as owned at any positive quantity, and the label shows that
                // quantity, so 3 gives "拥有：3".
                if (itemNum > 0)
                {
                    isHad = true;
                    isCost = false;
                    labHad = string.Format("拥有：{0}", itemNum);
                }
                else
                {
                    isHad = false;
                    isCost = true;
                }
                ToolBaseVo toolBaseVo = BaseData.ToolBaseMap[itemId];
                // Tools have a single price, so the second pair is passed as zero and initCost
                // skips it.
                initCost(toolBaseVo.CostType, toolBaseVo.CostNum, 0, 0);
                break;
        }
    }

    private void initCost(int costType, int costNum, int costType2, int costNum2)
    {
        // A pair is added only when both its type and amount are non-zero, so costList ends with
        // zero, one or two entries. The int type is cast straight to ITEM_TYPE.
        if (costType != 0 && costNum != 0)
        {
            costList.Add(new BaseCostItemVo((ITEM_TYPE)costType, costNum));
        }
        if (costType2 != 0 && costNum2 != 0)
        {
            costList.Add(new BaseCostItemVo((ITEM_TYPE)costType2, costNum2));
        }
    }
}
