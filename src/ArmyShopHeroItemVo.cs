/// <summary>
/// Builds view data for one army shop entry from its ArmyShopBaseMap row. It sets the item, a
/// single ITEM cost built from the row's JunLing value, whether this is the hero proxy's selected
/// item, and whether buying is offered. Non-TOOL entries can be bought unless already owned. TOOL
/// entries show a remaining/limit label and can be bought while the remaining count is above zero.
/// </summary>
public class ArmyShopHeroItemVo : BasePropItemVo
{
    public string labLimit;
    public int id;
    public bool showBuy;

    public ArmyShopHeroItemVo(int id)
    {
        this.id = id;
        ArmyShopBaseVo armyShopBaseVo = BaseData.ArmyShopBaseMap[id];
        init((protocol.ITEM_TYPE)armyShopBaseVo.Type, armyShopBaseVo.TypeId);
        costList.Clear();
        costList.Add(new BaseCostItemVo(protocol.ITEM_TYPE.ITEM, 1, armyShopBaseVo.JunLing));
        labLimit = string.Empty;
        selected = itemId == Proxy.heroProxy.getSelectedItemId();
        showBuy = !isHad;
        if (itemType == protocol.ITEM_TYPE.TOOL)
        {
            int sparRemainCount = Proxy.armyProxy.getSparRemainCount(id);
            labLimit = string.Format("限购：{0}/{1}", sparRemainCount, armyShopBaseVo.LimitNum);
            showBuy = sparRemainCount > 0;
        }
    }
}
