/*
 * Lists the shop items for the selected tab and lets the player toggle one for preview.
 * redrawShopGrid picks its source by tab: skins whose Initialize is 0 on the role tab, carried
 * tools on the prop tab, and decorate skins whose Initialize is 0 on any other tab. Each entry
 * becomes a HeroShopItemVo tagged with the proxy's current item type. selectShop toggles the
 * selected item id and rebuilds the list so the selected flags refresh. It then redraws the show
 * item and lets the view decide whether to show a phantom.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroShopPanel : MonoBehaviour
{
    public DataGroup shopGrid;
    public UIScrollView shopItems;
    public List<HeroShopItemVo> shopList = new List<HeroShopItemVo>();
    bool isInit;
    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // The scroll view is looked up first, and the grid is then found under the shopItems path.
        Utils.setUiItemWithSameName(this, new[] { "shopItems" }, string.Empty);
        Utils.setUiItemWithSameName(this, new[] { "shopGrid" }, "shopItems");
        shopGrid.init(shopList, typeof(HeroShopItem));
    }
    void Awake()
    {
        init();
    }

    public void show()
    {
        init();
        gameObject.SetActive(true);
        redraw();
        resetShopItems();
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
    public void selectShop(int itemId)
    {
        if (Proxy.heroProxy.selectedTab == HeroTabEnum.role)
        {
            HeroPhantom.destory();
        }
        // Clicking the selected item again clears the selection to 0. For example, with 1203
        // selected, clicking 1203 gives 0 and clicking 1205 gives 1205.
        if (Proxy.heroProxy.getSelectedItemId() == itemId)
        {
            Proxy.heroProxy.updateSelectedItemId(0);
        }
        else
        {
            Proxy.heroProxy.updateSelectedItemId(itemId);
        }
        redraw();
        View.heroView.redrawUserShowItem();
        View.heroView.tryShowPhantom();
    }
    public void redraw()
    {
        redrawShopGrid();
    }
    void redrawShopGrid()
    {
        shopList.Clear();
        // The item type is read once, so every row built in this pass carries the same type.
        protocol.ITEM_TYPE itemType = Proxy.heroProxy.getSelectedItemType();
        switch (Proxy.heroProxy.selectedTab)
        {
            case HeroTabEnum.role:
                foreach (HeroSkinBaseVo heroSkinBaseVo in Proxy.heroProxy.getHeroSkinBaseVos(0))
                {
                    if (heroSkinBaseVo.Initialize == 0)
                    {
                        shopList.Add(new HeroShopItemVo(itemType, heroSkinBaseVo.Id));
                    }
                }
                break;
            case HeroTabEnum.prop:
                foreach (ToolBaseVo toolBaseVo in Proxy.heroProxy.carryToolBaseVos)
                {
                    shopList.Add(new HeroShopItemVo(itemType, toolBaseVo.Id));
                }
                break;
            default:
                foreach (DecorateSkinBaseVo decorateSkinBaseVo in Proxy.heroProxy.getSelectedDecorateSkinBaseVos())
                {
                    if (decorateSkinBaseVo.Initialize == 0)
                    {
                        shopList.Add(new HeroShopItemVo(itemType, decorateSkinBaseVo.Id));
                    }
                }
                break;
        }
        shopGrid.flushData();
    }
    void resetShopItems()
    {
        // Scrolls the list back to its start each time the panel is shown.
        shopItems.ResetPosition();
    }
}
