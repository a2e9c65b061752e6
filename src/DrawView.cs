/*
 * Draw screen. Awake binds the child fields and buttons and ties costGrid to costList. Each show
 * closes any open result panel, shows the money bar and rebuilds the list with a single-draw and a
 * multi-draw entry. Hiding the view hides the money bar again.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawView : ModuleBaseView {

    public DrawResultPanel drawResultPanel;
    public GameObject btnSpar;
    public GameObject btnTip;
    public GameObject btnBack;

    public DataGroup costGrid;

    public List<DrawCostItemVo> costList = new List<DrawCostItemVo>();

    private void Awake()
    {
        Utils.addUIItemComponent(this, new string[] { "drawResultPanel" });
        Utils.setUiItemWithSameName(this, new string[] { "btnBack", "costGrid", "btnSpar"
            , "btnTip" });

        // costGrid must already be bound by the lookup above before init uses it.
        costGrid.init(costList, typeof(DrawCostItem));

        UIEventListener.Get(btnBack).onClick = onClickBack;
        UIEventListener.Get(btnSpar).onClick = onClickSpar;
        UIEventListener.Get(btnTip).onClick = onClickTip;
    }

    private void onClickBack(GameObject go)
    {
        Proxy.drawProxy.hide();
    }

    private void onClickSpar(GameObject go)
    {
        Proxy.heroProxy.show(HeroStateEnum.spar);
    }

    private void onClickTip(GameObject go)
    {
        Proxy.introduceTipProxy.show(21);
    }

    public override void show()
    {
        base.show();

        // Closes a result panel left open from an earlier visit before the screen is redrawn.
        drawResultPanel.hide();

        Proxy.userMoneyProxy.show();
        redraw();
    }

    public override void hide()
    {
        base.hide();

        Proxy.userMoneyProxy.hide();
    }

    public void redraw()
    {
        redrawCostGrid();
    }

    private void redrawCostGrid()
    {
        costList.Clear();
        // Index 0 builds the single draw and index 1 the multi draw, in that order on the grid.
        costList.Add(new DrawCostItemVo(0));
        costList.Add(new DrawCostItemVo(1));
        costGrid.flushData();
    }

}
