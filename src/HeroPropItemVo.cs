/*
 * Hero prop item, marked selected when its id matches the hero proxy's selected item.
 */
using protocol;
using UnityEngine;
public class HeroPropItemVo : BasePropItemVo
{
    public HeroPropItemVo(ITEM_TYPE itemType, int itemId)
        : base(itemType, itemId)
    {
        selected = itemId == Proxy.heroProxy.getSelectedItemId();
    }
}
