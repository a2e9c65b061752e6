/*
 * Shop panel that rebuilds shopList from the army shop entries selected in Proxy.armyProxy, one
 * ArmyShopHeroItemVo per entry id, and then has sparGrid redraw it. sparGrid was given that list
 * once in init. show redraws and then resets the scroll view to its start.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArmyHeroShopPanel : MonoBehaviour 
{
    public DataGroup sparGrid;

    public UIScrollView sparItems;
    //商店数据源
    public List<ArmyShopHeroItemVo> shopList = new List<ArmyShopHeroItemVo>();
    private bool isInit;
    private void init()
    {
        if (isInit) { return; }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] {
            "sparItems"
        }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] {
            "sparGrid"
        }, "sparItems");

        this.sparGrid.init(shopList, typeof(ArmyShopHeroItem));
       
    }

    void Awake()
    {
        this.init();
    }

    public void show()
    {
        this.init();
        this.gameObject.SetActive(true);
        redraw();
        this.resetShopItems();
    }
    public void hide()
    {
        this.gameObject.SetActive(false);
    }
    public void redraw()
    {
        this.redrawShopGrid();
    }
    private void redrawShopGrid()
    {
        // The list is cleared and refilled in place because sparGrid was given this same instance
        // in init.
        shopList.Clear();
        List<ArmyShopBaseVo> selecteShopVos = Proxy.armyProxy.getSelectedArmyShopBaseVos();
        for(int i=0;i<selecteShopVos.Count;i++)
        {
            shopList.Add(new ArmyShopHeroItemVo(selecteShopVos[i].Id));
        }
        this.sparGrid.flushData();
    }
    private void resetShopItems()
    {
        this.sparItems.ResetPosition();
    }
}
