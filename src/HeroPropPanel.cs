/*
 * Shows the hero screen's item list for the selected tab and the equip, unequip and buy buttons
 * for the selected item. show runs the one-time init, activates the panel, raises a guide event on
 * the prop tab, then rebuilds the list and buttons and resets the scroll. The selected item id
 * lives in Proxy.heroProxy, keyed by its selectedTab; selectProp writes it and redraws. The button
 * handlers send equip requests or open the shop tip, and the HeroProxy response handlers call
 * redraw on this panel when it is active.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;


public class HeroPropPanel : MonoBehaviour
{


    public GameObject btnUnequip;
    public GameObject btnBuy;
    public GameObject btnEquip;
    public GameObject equiped;

    public DataGroup propGrid;
    public UIGrid btnGrid;
    public UIScrollView propItems;

    /// <summary>
    /// Set by init so that Awake and every later show bind the children, the grid and the click
    /// listeners only once.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// This is the same list instance handed to propGrid.init, so redrawPropGrid clears and refills
    /// it rather than replacing it.
    /// </summary>
    public List<HeroPropItemVo> propList = new List<HeroPropItemVo>();


    public void show()
    {
        init();

        gameObject.SetActive(true);

        if (Proxy.heroProxy.selectedTab == HeroTabEnum.prop)
        {
            Model.eventManager.dispatchEvent(new GameEventArgs(
                BaseEvent.GuideGameObject,
                new GuideGameObjectVo(2, gameObject, "onClickEquip")
            ));
        }

        redraw();
        resetPropItems();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }


    public void selectProp(int itemId)
    {
        // Selecting the item that is already selected returns before any redraw.
        if (Proxy.heroProxy.getSelectedItemId() == itemId)
        {
            return;
        }
        Proxy.heroProxy.updateSelectedItemId(itemId);
        redraw();
        View.heroView.redrawUserShowItem();
        View.heroView.tryShowPhantom();
    }

    public void redraw()
    {
        redrawPropGrid();
        redrawBtn();
    }

    private void redrawPropGrid()
    {
        // On the prop tab the list holds every carryable tool; on any other tab it holds the open
        // decor skins for the tab's decor type, and stays empty when the proxy returns null for
        // that type.
        propList.Clear();
        ITEM_TYPE itemType = Proxy.heroProxy.getSelectedItemType();
        HeroTabEnum heroTabEnum = Proxy.heroProxy.selectedTab;
        switch (heroTabEnum)
        {
            case HeroTabEnum.prop:
                foreach (ToolBaseVo toolBaseVo in Proxy.heroProxy.carryToolBaseVos)
                {
                    propList.Add(new HeroPropItemVo(itemType, toolBaseVo.Id));
                }
                break;

            default:
                List<DecorateSkinBaseVo> decorateSkinBaseVos = Proxy.heroProxy.getSelectedDecorateSkinBaseVos();
                if (decorateSkinBaseVos != null)
                {
                    foreach (DecorateSkinBaseVo decorateSkinBaseVo in decorateSkinBaseVos)
                    {
                        propList.Add(new HeroPropItemVo(itemType, decorateSkinBaseVo.Id));
                    }
                }
                break;
        }
        propGrid.flushData();
    }

    private void resetPropItems()
    {
        propItems.ResetPosition();
    }

    private void redrawBtn()
    {
        // Worked case: a tool that is owned but not equipped shows equip and buy and hides
        // unequip; an owned, equipped decor skin shows only the equipped marker.
        HeroPropItemVo heroPropItemVo = propList.Find((a) =>
        {
            return a.itemId == Proxy.heroProxy.getSelectedItemId();
        });
        // Every control is hidden first, so when the selected id is not in propList, such as id 0,
        // no button shows.
        equiped.SetActive(false);
        btnEquip.SetActive(false);
        btnUnequip.SetActive(false);
        btnBuy.SetActive(false);
        if (heroPropItemVo != null)
        {
            if (heroPropItemVo.itemType == ITEM_TYPE.TOOL)
            {
                equiped.SetActive(false);
                btnEquip.SetActive(!heroPropItemVo.isEquip && heroPropItemVo.isHad);
                btnUnequip.SetActive(heroPropItemVo.isEquip && heroPropItemVo.isHad);
                btnBuy.SetActive(true);
            }
            else
            {
                equiped.SetActive(heroPropItemVo.isEquip);
                btnEquip.SetActive(!heroPropItemVo.isEquip && heroPropItemVo.isHad);
                btnUnequip.SetActive(false);
                btnBuy.SetActive(!heroPropItemVo.isHad);
            }
        }
        // Re-lays out the button grid after visibility changes so hidden buttons leave no gaps.
        btnGrid.Reposition();
    }


    #region [UNITY_CALLBACK]

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "btnGrid" });
        Utils.setUiItemWithSameName(this, new string[] { "propItems" });

        // The last argument names the parent under which the listed children are looked up.
        Utils.setUiItemWithSameName(this, new string[] { "propGrid" }, "propItems");
        Utils.setUiItemWithSameName(this, new string[] { "btnEquip", "btnUnequip", "btnBuy", "equiped" }, "btnGrid");

        propGrid.init(propList, typeof(HeroPropItem));

        UIEventListener.Get(btnEquip).onClick = onClickEquip;
        UIEventListener.Get(btnUnequip).onClick = onClickUnequip;
        UIEventListener.Get(btnBuy).onClick = onClickBuy;
    }


    private void onClickEquip(GameObject go)
    {
        int itemId = Proxy.heroProxy.getSelectedItemId();
        ITEM_TYPE itemType = Proxy.heroProxy.getSelectedItemType();
        switch (itemType)
        {
            case ITEM_TYPE.SKIN:
                new SkinEquipRqst(itemId).send();
                break;

            case ITEM_TYPE.TOOL:
                // Tools go through equipTool, which checks ownership and sends the request for the
                // empty tool bar slot; skins and decor skins send their own request directly.
                Proxy.heroProxy.equipTool(Model.userVo.getEmptyToolBarIndex(), itemId);
                break;

            default:
                new DecorSkinEquipRqst(itemId).send();
                break;
        }
    }

    private void onClickUnequip(GameObject go)
    {
        int itemId = Proxy.heroProxy.getSelectedItemId();
        Proxy.heroProxy.unequipTool(itemId);
    }

    private void onClickBuy(GameObject go)
    {
        HeroTabEnum heroTabEnum = Proxy.heroProxy.selectedTab;
        // On the phantom tab the preview phantom is destroyed and the show item redrawn before the
        // shop tip opens.
        if (heroTabEnum == HeroTabEnum.phantom)
        {
            View.heroView.redrawUserShowItem();
            HeroPhantom.destory();
        }
        Proxy.shopTipProxy.show(Proxy.heroProxy.getSelectedItemType(), Proxy.heroProxy.getSelectedItemId());
    }


    // Unity
    private void Awake()
    {
        init();
    }

    #endregion [UNITY_CALLBACK]


}
