/*
 * Collects the data BaseUserShowItem needs from a skin id, name, level, tool id list and
 * decoration list. init fills the plain fields and turns each tool id into a BaseToolItemVo. It
 * then resolves decorations over the user defaults and sets the sorting orders, which subclasses
 * may change.
 */
using System.Collections.Generic;
using protocol;

public class BaseUserShowItemVo
{
    public string bgUser;
    public string bgLevel;
    public string labName;
    public string bgName;
    public string strLevel;
    public string levelSpriteName;
    public int skinId;
    public int bubbleIndex;
    public int foregroundIndex;
    public int phantomIndex;
    public int modelSortOrder;
    public int foregroundSortOrder;
    public List<BaseToolItemVo> toolList = new List<BaseToolItemVo>();

    public BaseUserShowItemVo()
    {
    }

    public BaseUserShowItemVo(int skinId, string name, int level, List<int> toolGridList, List<BattleDecorSkin> decorSkinList)
    {
        init(skinId, name, level, toolGridList, decorSkinList);
    }

    public BaseUserShowItemVo(BattleData battleData)
    {
        init(battleData.skinId, battleData.name, battleData.level, battleData.toolGridList, battleData.decorSkinList);
    }

    protected void init(int skinId, string name, int level, List<int> toolGridList, List<BattleDecorSkin> decorSkinList)
    {
        this.skinId = skinId;
        labName = name;
        strLevel = level.ToString();
        levelSpriteName = "levelBg";
        initTool(toolGridList);
        initDecorSkin(decorSkinList);
        initSortOrder();
    }

    protected virtual void initTool(List<int> toolGridList)
    {
        // Cleared first, so a repeated init rebuilds the list instead of appending; a null tool
        // list leaves it empty.
        toolList.Clear();
        if (toolGridList != null)
        {
            for (int i = 0; i < toolGridList.Count; i++)
            {
                toolList.Add(new BaseToolItemVo(toolGridList[i]));
            }
        }
    }

    private void initDecorSkin(List<BattleDecorSkin> decorSkinList)
    {
        // Copying the default type-to-id map keeps Proxy.userProxy's defaults unchanged. Each
        // entry in decorSkinList replaces the default for its type, and a later entry of the same
        // type wins.
        Dictionary<DECOR_SKIN_TYPE, int> type2DecorSkinId = new Dictionary<DECOR_SKIN_TYPE, int>(Proxy.userProxy.defaultType2DecorSkinId);
        if (decorSkinList != null)
        {
            foreach (BattleDecorSkin battleDecorSkin in decorSkinList)
            {
                type2DecorSkinId[battleDecorSkin.decorSkinType] = battleDecorSkin.decorSkinId;
            }
        }
        // Each of the six types read here must come from the defaults or the list; otherwise the
        // dictionary indexer throws KeyNotFoundException.
        bgLevel = Proxy.userProxy.getUserDecorateIcon(type2DecorSkinId[DECOR_SKIN_TYPE.LEVEL_FLAG]);
        bgName = Proxy.userProxy.getUserDecorateIcon(type2DecorSkinId[DECOR_SKIN_TYPE.NAME_BOX]);
        bgUser = Proxy.userProxy.getUserDecorateIcon(type2DecorSkinId[DECOR_SKIN_TYPE.BACKGROUND]);
        bubbleIndex = type2DecorSkinId[DECOR_SKIN_TYPE.BUBBLE];
        foregroundIndex = type2DecorSkinId[DECOR_SKIN_TYPE.FOREGROUND];
        phantomIndex = type2DecorSkinId[DECOR_SKIN_TYPE.PHANTOM];
    }

    protected virtual void initSortOrder()
    {
        // Foregrounds get a sorting order one above the hero and bubble sprites.
        modelSortOrder = 15;
        foregroundSortOrder = 16;
    }
}
