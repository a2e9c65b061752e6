/*
 * Defines the data and renderer for one skin card in the hero select strip. The VO's selected flag
 * is fixed when it is built, from the proxy's selected item id. The card shows exactly one of
 * three widgets: the equipped marker if the skin is equipped, the equip button if it is owned but
 * not equipped, or the buy button if it is not owned. Equip sends SkinEquipRqst, buy opens the
 * shop tip, and clicking the card selects the skin through the hero select panel.
 */
using UnityEngine;

public class HeroSkinItemVo : BasePropItemVo
{
    public HeroSkinItemVo(int skinId)
        : base(protocol.ITEM_TYPE.SKIN, skinId)
    {
        selected = skinId == Proxy.heroProxy.getSelectedItemId();
    }
}
public class HeroSkinItem : BasePropItem
{

    public GameObject equiped;
    public GameObject btnBuy;
    public GameObject btnEquip;

    public HeroSkinItemVo heroSkinItemVo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new[] { "btnEquip", "btnBuy", "equiped" }, string.Empty);

        UIEventListener.Get(btnEquip).onClick = onClickEquip;
        UIEventListener.Get(btnBuy).onClick = onClickBuy;
    }

    void onClickEquip(GameObject go)
    {
        new SkinEquipRqst(heroSkinItemVo.itemId).send();
    }
    void onClickBuy(GameObject go)
    {
        Proxy.shopTipProxy.show(heroSkinItemVo.itemType, heroSkinItemVo.itemId);
    }
    protected override void onClickItem(GameObject go)
    {
        View.heroView.heroSelectPanel.selectSkin(heroSkinItemVo.itemId);
    }
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        heroSkinItemVo = data as HeroSkinItemVo;
        if (heroSkinItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        equiped.SetActive(heroSkinItemVo.isEquip);
        btnEquip.SetActive(!heroSkinItemVo.isEquip && heroSkinItemVo.isHad);
        btnBuy.SetActive(!heroSkinItemVo.isEquip && !heroSkinItemVo.isHad);
        // Lifts the selected card's name 6 units higher, to y 69 instead of y 63.
        labName.transform.localPosition = heroSkinItemVo.selected ? new Vector3(2, 69, 0) : new Vector3(2, 63, 0);
    }

}
