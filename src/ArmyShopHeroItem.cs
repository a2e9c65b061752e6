/*
 * Shows one army shop entry from an ArmyShopHeroItemVo. updateData shows or hides the row, chooses
 * the active or gray buy button from showBuy, and sets the limit label. Clicking the row toggles
 * its selection through ArmyShopPanel.selectShop. The active button opens the shop tip, the gray
 * button shows a text tip, and hovering a TOOL entry shows its description panel.
 */
using UnityEngine;

public class ArmyShopHeroItem : BasePropItem
{
    public UILabel labLimit;
    public GameObject btnBuyGray;
    public GameObject btnBuy;
    private ArmyShopHeroItemVo heroSparItemVo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] {"btnBuy", "btnBuyGray", "labLimit"});
        UIEventListener.Get(btnBuy).onClick = onClickBuy;
        UIEventListener.Get(btnBuyGray).onClick = onClickBuyGray;
        UIEventListener.Get(gameObject).onHover = onHoverItem;
    }

    private void onClickBuy(GameObject go)
    {
        Proxy.shopTipProxy.show(heroSparItemVo);
    }

    private void onClickBuyGray(GameObject go)
    {
        string desc = "你已拥有这个皮肤";
        // The gray button's message depends on type: TOOL entries say no purchases are left today,
        // and all other types say the skin is already owned.
        if (heroSparItemVo.itemType == protocol.ITEM_TYPE.TOOL)
        {
            desc = "今日已无购买次数";
        }
        Proxy.textTipProxy.addText(desc);
    }

    private void onHoverItem(GameObject go, bool isHover)
    {
        // Only TOOL entries react to hover; for other types both showing and hiding are skipped.
        if(heroSparItemVo.itemType != protocol.ITEM_TYPE.TOOL)
        {
            return;
        }
        if (isHover)
        {
            View.armyView.armyPanel.armyShopPanel.heroDescPanel.show(heroSparItemVo.itemId, transform.position, new Vector3(-196f, 0f, 0f));
        }
        else
        {
            View.armyView.armyPanel.armyShopPanel.heroDescPanel.hide();
        }
    }

    protected override void onClickItem(GameObject go)
    {
        View.armyView.armyPanel.armyShopPanel.selectShop(heroSparItemVo.itemId);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        // Data that is null or not an ArmyShopHeroItemVo hides the row.
        heroSparItemVo = data as ArmyShopHeroItemVo;
        if (heroSparItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        btnBuy.SetActive(heroSparItemVo.showBuy);
        btnBuyGray.SetActive(!heroSparItemVo.showBuy);
        labLimit.text = heroSparItemVo.labLimit;
    }

}
