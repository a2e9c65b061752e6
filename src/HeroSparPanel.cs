/*
 * Lists the spark shop rows that the proxy returns for the current selection and lets the player
 * toggle one for preview. init binds sparList to the grid once, and show rebuilds the list and
 * scrolls it back to the start. selectSpar flips the selected item id between the clicked id and
 * 0, rebuilds every entry so the selected and buy states refresh, then redraws the show item and
 * lets the view decide on the phantom.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroSparPanel : MonoBehaviour
{
    public UIScrollView sparItems;
    public DataGroup sparGrid;
    public List<HeroSparItemVo> sparList = new List<HeroSparItemVo>();
    bool isInit;
    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // The grid is found under the sparItems path before the scroll view itself is looked up.
        Utils.setUiItemWithSameName(this, new[] { "sparGrid" }, "sparItems");
        Utils.setUiItemWithSameName(this, new[] { "sparItems" }, string.Empty);
        sparGrid.init(sparList, typeof(HeroSparItem));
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
        resetSparItems();
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
    public void selectSpar(int itemId)
    {
        if (Proxy.heroProxy.selectedTab == HeroTabEnum.role)
        {
            HeroPhantom.destory();
        }
        // A second click on the selected item clears the selection to 0. A click on any other item
        // selects it.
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
        redrawSparGrid();
    }
    void redrawSparGrid()
    {
        sparList.Clear();
        List<SparShopBaseVo> list = Proxy.heroProxy.getSelectedSparShopBaseVos();
        // Builds one VO per row in the order the proxy returns them.
        for (int i = 0; i < list.Count; i++)
        {
            sparList.Add(new HeroSparItemVo(list[i].Id));
        }
        sparGrid.flushData();
    }
    void resetSparItems()
    {
        sparItems.ResetPosition();
    }
}
