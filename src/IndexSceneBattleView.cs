/*
 * Runs the battle-mode screen: a row of tabs over a scrollable grid of battle items, with back and
 * paging buttons. Each grid is bound once in Awake to a list it keeps. redraw clears and refills
 * those lists from the proxy's selected tab, then flushes the grids. show redraws and resets the
 * scroll position. selectTab also interrupts guides and replays each visible item's slide-in
 * tween. hide closes the money bar and interrupts the guides for every normal-tab mode, so no
 * guide stays up after the screen closes.
 */
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;

public class IndexSceneBattleView : ModuleBaseView
{

    public GameObject btnBack;
    public GameObject btnRight;
    public GameObject btnLeft;

    public DataGroup tabGrid;

    public DataGroup battleGrid;

    public UIScrollView battleItems;


    /// <summary>
    /// The grid keeps this list object, so it is cleared and refilled in place and never replaced.
    /// </summary>
    public List<IndexSceneBattleTabItemVo> tabList;

    public List<IndexSceneBattleItemVo> battleList;

    private ScrollSwitch scrollSwitch;


    private Dictionary<IndexSceneBattleTabEnum, string> tabNames;


    public IndexSceneBattleView()
    {
        this.tabList = new List<IndexSceneBattleTabItemVo>();
        this.battleList = new List<IndexSceneBattleItemVo>();


        // Each entry makes one tab; the key is the tab's enum and the value its label text.
        tabNames = new Dictionary<IndexSceneBattleTabEnum, string>();
        tabNames.Add(IndexSceneBattleTabEnum.normal, "实时对战");
        tabNames.Add(IndexSceneBattleTabEnum.room, "创建房间");

    }

    private void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[] { "tabGrid" }, "tab");
        Utils.setUiItemWithSameName(this, new string[] { "battleGrid" }, "battleItems");
        Utils.setUiItemWithSameName(this, new string[] { "battleItems", "btnBack" }, "");
        Utils.setUiItemWithSameName(this, new string[] { "btnLeft", "btnRight" }, "btn");

        // Each grid is bound to its list and item class once; later redraws only change the list
        // contents and call flushData.
        tabGrid.init(tabList, typeof(IndexSceneBattleTabItem));
        battleGrid.init(battleList, typeof(IndexSceneBattleItem));

        scrollSwitch = battleItems.GetComponent<ScrollSwitch>();

        UIEventListener.Get(btnBack).onClick = onClickBack;
        UIEventListener.Get(btnLeft).onClick = onClickLeft;
        UIEventListener.Get(btnRight).onClick = onClickRight;
    }

    private void onClickBack(GameObject go)
    {
        Proxy.indexSceneBattleProxy.hide();
    }

    private void onClickLeft(GameObject go)
    {
        // The left button calls switchAdd and the right button calls switchMin on the scroll's
        // ScrollSwitch.
        scrollSwitch.switchAdd();
    }

    private void onClickRight(GameObject go)
    {
        scrollSwitch.switchMin();
    }

    public override void show()
    {
        base.show();
        Proxy.userMoneyProxy.show();
        // Both grids are rebuilt before the scroll position is reset, so the reset applies to the
        // current items.
        this.redraw();
        this.resetBattleGrid();
    }

    public override void hide()
    {
        base.hide();
        Proxy.userMoneyProxy.hide();
        this.interruptGuide();
    }

    private void interruptGuide()
    {
        // Guides exist only for normal-tab modes, so one interrupt is sent per normal battle type.
        for (int i = 0; i < Proxy.indexSceneBattleProxy.normalBattleTypes.Count; i++)
        {
            var guideId = Proxy.guideProxy.getGuideId(Proxy.indexSceneBattleProxy.normalBattleTypes[i]);
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideInterrupt, guideId));
        }
    }


    public void selectTab(IndexSceneBattleTabEnum indexSceneBattleTabEnum)
    {

        // Re-selecting the current tab returns early, so it neither redraws nor replays the
        // tweens.
        if (Proxy.indexSceneBattleProxy.selectedBattleTab == indexSceneBattleTabEnum)
            return;

        interruptGuide();

        // The proxy is updated before redraw, because both the tab vos and the battle list read
        // the new selection while they are built.
        Proxy.indexSceneBattleProxy.selectedBattleTab = indexSceneBattleTabEnum;
        this.redraw();
        this.resetBattleGrid();

        // Runs after the grid is flushed, so the tweens run on the items that now hold the new
        // tab's data.
        showPosition();
    }

    public void redraw()
    {
        this.redrawTabGrid();
        this.redrawBattleGrid();
    }

    private void redrawTabGrid()
    {
        tabList.Clear();
        Dictionary<IndexSceneBattleTabEnum, string>.Enumerator enumerator = tabNames.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var indexSceneBattleTabEnum = enumerator.Current.Key;
            var labName = enumerator.Current.Value;
            tabList.Add(new IndexSceneBattleTabItemVo(labName, indexSceneBattleTabEnum));
        }

        tabGrid.flushData();
    }


    private void redrawBattleGrid()
    {
        // A tab value outside normal and room leaves the list empty.
        battleList.Clear();
        switch (Proxy.indexSceneBattleProxy.selectedBattleTab)
        {
            case IndexSceneBattleTabEnum.normal:

                for (int i = 0; i < Proxy.indexSceneBattleProxy.normalBattleTypes.Count; i++)
                {
                    battleList.Add(new IndexSceneBattleItemVo(Proxy.indexSceneBattleProxy.normalBattleTypes[i]));
                }

                break;
            case IndexSceneBattleTabEnum.room:

                for (int i = 0; i < Proxy.indexSceneBattleProxy.roomBattleTypes.Count; i++)
                {
                    battleList.Add(new IndexSceneBattleItemVo(Proxy.indexSceneBattleProxy.roomBattleTypes[i]));
                }

                break;
            default:
                break;
        }

        // The arrows are set and the grid flushed before the scroll bounds are recomputed from the
        // new content.
        this.redrawBtn();
        battleGrid.flushData();
        scrollSwitch.updateBounds();
    }

    private void redrawBtn()
    {
        // The paging arrows appear only when more than four modes are listed. The normal tab lists
        // 4 and hides them, while the room tab lists 8 and shows them.
        btnLeft.SetActive(battleList.Count > 4);
        btnRight.SetActive(battleList.Count > 4);
    }

    private void resetBattleGrid()
    {
        this.battleItems.ResetPosition();
    }

    private void showPosition()
    {
        // Null or inactive grid slots are skipped; only items currently in use animate.
        for (int i = 0; i < battleGrid.views.Length; i++)
        {
            BaseItemRender baseItemRender = battleGrid.views[i];
            if (baseItemRender != null && baseItemRender.gameObject.activeSelf)
            {
                var indexSceneBattleItem = baseItemRender as IndexSceneBattleItem;
                indexSceneBattleItem.showTween();
            }
        }
    }
}
