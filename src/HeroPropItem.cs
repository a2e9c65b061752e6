/*
 * Item in the hero's prop list, with extra handling for tools. Clicks select the prop in
 * heroPropPanel. For tools, double-click equips or unequips, dragging hands the tool to heroView,
 * and hovering shows heroDescPanel beside the item. When the prop tab is open and item 18 renders,
 * the item registers itself as prop guide step 1 so the guide can later replay a click on it.
 */
using UnityEngine;
using protocol;


public class HeroPropItem : BasePropItem
{

    public GameObject equiped;

    private HeroPropItemVo heroPropItemVo;

    private UIDragScrollView uiDragScrollView;
    private UIDragObject uiDragObject;


    #region [UNITY_CALLBACK]


    protected override void initItem()
    {
        base.initItem();

        uiDragScrollView = GetComponent<UIDragScrollView>();
        uiDragObject = GetComponent<UIDragObject>();
        Utils.setUiItemWithSameName(this, new string[] { "equiped" }, string.Empty);

        UIEventListener.Get(icon.gameObject).onClick = onClickIcon;
        UIEventListener.Get(icon.gameObject).onDoubleClick = onDoubleClickIcon;
        UIEventListener.Get(icon.gameObject).onDragStart = onDragStartIcon;
        UIEventListener.Get(icon.gameObject).onDragEnd = onDragEndIcon;
        UIEventListener.Get(icon.gameObject).onHover = onHoverItem;
        UIEventListener.Get(gameObject).onHover = onHoverItem;
    }

    private void onClickIcon(GameObject go)
    {
        View.heroView.heroPropPanel.selectProp(heroPropItemVo.itemId);
    }

    private void onDoubleClickIcon(GameObject go)
    {
        if (heroPropItemVo.itemType != ITEM_TYPE.TOOL)
        {
            return;
        }
        int toolBarIndex = Model.userVo.getToolBarIndex(heroPropItemVo.itemId);
        // A tool-bar index of 0 to 3 means the tool is already equipped, so double-click removes
        // it; any other index equips it into the first empty slot.
        if (toolBarIndex >= 0 && toolBarIndex <= 3)
        {
            Proxy.heroProxy.unequipTool(heroPropItemVo.itemId);
        }
        else
        {
            Proxy.heroProxy.equipTool(Model.userVo.getEmptyToolBarIndex(), heroPropItemVo.itemId);
        }
    }

    private void onDragStartIcon(GameObject go)
    {
        if (heroPropItemVo.itemType != ITEM_TYPE.TOOL)
        {
            return;

        }
        // Turning off UIDragScrollView keeps the list from scrolling while the tool is being
        // dragged; onDragEndIcon turns it back on.
        uiDragScrollView.enabled = false;
        View.heroView.onPressTool(heroPropItemVo.itemId, go.transform.position);
    }

    private void onDragEndIcon(GameObject go)
    {
        if (heroPropItemVo.itemType != ITEM_TYPE.TOOL)
        {
            return;

        }
        uiDragScrollView.enabled = true;
        View.heroView.onUnPressTool(heroPropItemVo.itemId, false);
    }

    private void onHoverItem(GameObject go, bool isHover)
    {
        if (heroPropItemVo.itemType != ITEM_TYPE.TOOL)
        {
            return;

        }
        if (isHover)
        {
            // The -196 offset shifts the panel 196 units along negative local x from the item's
            // position.
            View.heroView.heroDescPanel.show(
                heroPropItemVo.itemId, transform.position, new Vector3(-196f, 0, 0)
            );
        }
        else
        {
            View.heroView.heroDescPanel.hide();
        }
    }


    protected override void onClickItem(GameObject go)
    {
        View.heroView.heroPropPanel.selectProp(heroPropItemVo.itemId);
    }


    #endregion [UNITY_CALLBACK]


    #region [OVERRIDE]


    public override void updateData(object data)
    {
        base.updateData(data);
        init();

        heroPropItemVo = data as HeroPropItemVo;
        if (heroPropItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        equiped.SetActive(heroPropItemVo.isEquip);

        if (Proxy.heroProxy.selectedTab == HeroTabEnum.prop
                && heroPropItemVo.itemId == 18
            )
        {
            // GuideProxy stores this object under step id 1. GuidePropItem 1 later calls
            // onClickItem on it through UICamera.Notify, and step 0 leads to step 1 through
            // tryFinishPropGuide.
            Model.eventManager.dispatchEvent(new GameEventArgs(
                BaseEvent.GuideGameObject,
                new GuideGameObjectVo(1, gameObject, "onClickItem")
            ));
        }
    }


    #endregion [OVERRIDE]


}
