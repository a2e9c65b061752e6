using Velvitro;
using protocol;
using UnityEngine;
public enum HeroItemState
{
    /// <summary>
    /// unknow marks a hero missing from the data table.
    /// </summary>
    unknow = -1,
    normal = 0,
    locked = 1,
    disable = 2,
}

public class HeroPropItemVo : BasePropItemVo
{
    public HeroPropItemVo(ITEM_TYPE itemType, int itemId)
        : base(itemType, itemId)
    {
        selected = itemId == Proxy.heroProxy.getSelectedItemId();
    }
}
