/*
 * Holds the battle screen's shared state: the selected tab, and the ordered battle-type lists
 * shown under each tab. The view, the tab items and the battle items all read selectedBattleTab
 * from here. isBattleOpen applies the same level rule as the battle item, but it shows no tip.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class IndexSceneBattleProxy : UIProxy<IndexSceneBattleView>
{

    public IndexSceneBattleTabEnum selectedBattleTab;

    /// <summary>
    /// The four modes listed under the normal tab. List order becomes the display order.
    /// </summary>
    public List<BATTLE_TYPE> normalBattleTypes = new List<BATTLE_TYPE>()
    {
        BATTLE_TYPE.ZOMBIE,
        BATTLE_TYPE.Unlimit,
        BATTLE_TYPE.BOMB,
        BATTLE_TYPE.FOOTBALL
    };

    /// <summary>
    /// The room tab shows eight modes, which include all four normal modes.
    /// </summary>
    public List<BATTLE_TYPE> roomBattleTypes = new List<BATTLE_TYPE>()
    {
        BATTLE_TYPE.ONE_VS_ALL,
        BATTLE_TYPE.GRAB_BALL,
        BATTLE_TYPE.ONE_VS_ONE,
        BATTLE_TYPE.TWO_VS_TWO,
        BATTLE_TYPE.ZOMBIE,
        BATTLE_TYPE.Unlimit,
        BATTLE_TYPE.BOMB,
        BATTLE_TYPE.FOOTBALL
    };

    public IndexSceneBattleProxy() : base()
    {

    }

    public bool isBattleOpen(BATTLE_TYPE battleType)
    {
        OpenBaseVo openBaseVo = BaseData.OpenBaseMap[(int)battleType];
        // A strictly lower player level closes the mode; a level equal to Lv opens it.
        if (Model.userVo.commonUser.level < openBaseVo.Lv)
            return false;
        return true;
    }

}
