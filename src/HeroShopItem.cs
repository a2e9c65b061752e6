/*
 * Defines the data and row renderer for one entry in the shop tab. The VO marks itself selected by
 * comparing its id with heroProxy's selected item id when it is built, so the row reflects a new
 * selection only after the panel rebuilds its list. A row shows either a buy-and-send button or a
 * send button depending on isNeedBuy, and both open the shop tip for the item. Clicking the row
 * toggles selection through heroShopPanel, and hovering over a tool shows the description panel.
 */
using UnityEngine;

public class HeroShopItemVo : BasePropItemVo
{
    public HeroShopItemVo(protocol.ITEM_TYPE itemType, int itemId)
        : base(itemType, itemId)
    {
        selected = itemId == Proxy.heroProxy.getSelectedItemId();
    }
}
public class HeroShopItem : BasePropItem
{
    public GameObject btnBuyAndSend;
    public GameObject btnSend;
    HeroShopItemVo heroShopItemVo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new[] { "btnBuyAndSend", "btnSend" }, string.Empty);

        UIEventListener.Get(btnBuyAndSend).onClick = onClickBuyAndSend;
        UIEventListener.Get(btnSend).onClick = onClickSend;
        UIEventListener.Get(gameObject).onHover = onHoverItem;
    }
    void onClickBuyAndSend(GameObject go)
    {
        // On the phantom tab, the show item is redrawn and any phantom is destroyed before the
        // purchase tip opens.
        if (Proxy.heroProxy.selectedTab == HeroTabEnum.phantom)
        {
            View.heroView.redrawUserShowItem();
            HeroPhantom.destory();
        }
        Proxy.shopTipProxy.show(heroShopItemVo.itemType, heroShopItemVo.itemId);
    }
    void onClickSend(GameObject go)
    {
        if (Proxy.heroProxy.selectedTab == HeroTabEnum.phantom)
        {
            View.heroView.redrawUserShowItem();
            HeroPhantom.destory();
        }
        Proxy.shopTipProxy.show(heroShopItemVo.itemType, heroShopItemVo.itemId);
    }
    void onHoverItem(GameObject go, bool isHover)
    {
        // Only tool entries have a hover description. Other item types ignore hover entirely.
        if (heroShopItemVo.itemType != protocol.ITEM_TYPE.TOOL)
        {
            return;
        }
        if (isHover)
        {
            View.heroView.heroDescPanel.show(heroShopItemVo.itemId, transform.position, new Vector3(-196, 0, 0));
        }
        else
        {
            View.heroView.heroDescPanel.hide();
        }
    }
    protected override void onClickItem(GameObject go)
    {
        View.heroView.heroShopPanel.selectShop(heroShopItemVo.itemId);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        heroShopItemVo = data as HeroShopItemVo;
        // A null or non-HeroShopItemVo data value hides the row instead of drawing stale content.
        if (heroShopItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // Exactly one of the two buttons is visible for any isNeedBuy value.
        btnBuyAndSend.SetActive(heroShopItemVo.isNeedBuy);
        btnSend.SetActive(!heroShopItemVo.isNeedBuy);
    }

}
