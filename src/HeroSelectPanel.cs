/*
 * Drives the hero selection tab: a grid of heroes, an attribute block for the selected hero, and a
 * centering strip of that hero's skins. init looks up the child widgets once and binds the three
 * lists to their grids, so each later redraw only refills a list and calls flushData. The selected
 * hero and selected item id live in Proxy.heroProxy. selectHero and selectSkin update them,
 * redraw, then refresh the shared user show item and destroy any phantom. Centering the skin strip
 * on a card calls selectSkin, which returns early when that skin is already selected.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroSelectPanel : MonoBehaviour
{
    public UILabel labTitle;
    public DataGroup skinGrid;
    public DataGroup attrGrid;
    public DataGroup heroGrid;
    ScrollCenter scrollCenter;
    UICenterOnChild uiCenterOnChild;
    public List<HeroItemVo> heroList = new List<HeroItemVo>();
    public List<HeroAttrItemVo> attrList = new List<HeroAttrItemVo>();
    public List<HeroSkinItemVo> skinList = new List<HeroSkinItemVo>();

    /// <summary>
    /// Guards init because it runs from both Awake and show, and show calls it before
    /// SetActive(true), when Awake may not have run yet on an inactive object.
    /// </summary>
    bool isInit;
    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new[] { "skinGrid" }, "skin/skinItems");
        Utils.setUiItemWithSameName(this, new[] { "heroGrid" }, "hero");
        Utils.setUiItemWithSameName(this, new[] { "labTitle" }, "attr/title");
        Utils.setUiItemWithSameName(this, new[] { "attrGrid" }, "attr");

        heroGrid.init(heroList, typeof(HeroItem));
        attrGrid.init(attrList, typeof(HeroAttrItem));
        skinGrid.init(skinList, typeof(HeroSkinItem));

        uiCenterOnChild = skinGrid.GetComponent<UICenterOnChild>();
        scrollCenter = skinGrid.GetComponent<ScrollCenter>();
        // Scrolling the skin strip so a card lands in the middle selects that card's skin, the
        // same as clicking it.
        scrollCenter.onCenterChange = onCenterChange;
    }
    void onCenterChange(GameObject go)
    {
        HeroSkinItem heroSkinItem = go.GetComponent<HeroSkinItem>();
        selectSkin(heroSkinItem.heroSkinItemVo.itemId);
    }
    void Awake()
    {
        init();
    }

    void OnEnable()
    {
        // Re-centers whenever the panel becomes active, so the selected skin is in the middle
        // again after the panel was hidden.
        recenterSkinItems();
    }

    public void show()
    {
        init();
        gameObject.SetActive(true);

        //进入时的已选择英雄默认为当前英雄
        Proxy.heroProxy.selectedHero = Model.userVo.curHeroId;
        redraw();
        // Runs after redraw because the selected flags are set when the skin item VOs are built
        // during redraw.
        recenterSkinItems();
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void selectHero(int heroId)
    {
        // Returns early so clicking the already selected hero sends no second equip request and
        // does not reset the chosen skin.
        if (Proxy.heroProxy.selectedHero == heroId)
        {
            return;
        }
        Proxy.heroProxy.selectedHero = heroId;
        // An owned hero becomes the current hero, its item ids are reset and the server is told.
        // An unowned hero is only previewed with its base skin.
        if (Model.userVo.isHeroBuy(heroId))
        {
            Model.userVo.curHeroId = heroId;
            Proxy.heroProxy.initSelectedItemId();
            new HeroEquipRqst(Model.userVo.curHeroId).send();
            Proxy.textTipProxy.addText("切换成功");
        }
        else
        {
            Proxy.heroProxy.updateSelectedItemId(Model.userVo.getBaseSkinId(heroId));
        }
        redraw();
        recenterSkinItems();
        View.heroView.redrawUserShowItem();
        HeroPhantom.destory();
    }
    public void selectSkin(int skinId)
    {
        if (Proxy.heroProxy.getSelectedItemId() == skinId)
        {
            return;
        }
        Proxy.heroProxy.updateSelectedItemId(skinId);
        redraw();
        View.heroView.redrawUserShowItem();
        HeroPhantom.destory();
    }
    public void redraw()
    {
        redrawHeroGrid();
        redrawAttr();
        redrawSkinGrid();
    }
    void redrawHeroGrid()
    {
        heroList.Clear();
        foreach (HeroBaseVo heroBaseVo in BaseData.HeroBaseMap.Values)
        {
            if (heroBaseVo.IsOpen == 1)
            {
                heroList.Add(new HeroItemVo(heroBaseVo.Id));
            }
        }
        // Pads the grid to at least 8 slots with id 0 placeholders. For example, 5 open heroes get
        // 3 placeholders, while 10 open heroes get none.
        int listCount = heroList.Count;
        for (int i = listCount; i < 8; i++)
        {
            heroList.Add(new HeroItemVo(0));
        }
        heroGrid.flushData();
    }
    void redrawAttr()
    {
        redrawTitle();
        redrawAttrGrid();
    }

    void redrawTitle()
    {
        int heroId = Proxy.heroProxy.selectedHero;
        labTitle.text = string.Format("{0}属性", BaseData.HeroBaseMap[heroId].Name);
    }
    void redrawAttrGrid()
    {
        attrList.Clear();
        HeroBaseVo heroBaseVo = BaseData.HeroBaseMap[Proxy.heroProxy.selectedHero];
        // The first constructor argument goes in as 1, 3, 2, so the rows appear as pao, power,
        // then speed, each with its initial and max values.
        attrList.Add(new HeroAttrItemVo(1, heroBaseVo.PaoNum, heroBaseVo.MaxPaoNum));
        attrList.Add(new HeroAttrItemVo(3, heroBaseVo.InitialPower, heroBaseVo.MaxPower));
        attrList.Add(new HeroAttrItemVo(2, heroBaseVo.InitialSpeed, heroBaseVo.MaxSpeed));
        attrGrid.flushData();
    }
    void redrawSkinGrid()
    {
        skinList.Clear();
        int heroId = Proxy.heroProxy.selectedHero;
        foreach (HeroSkinBaseVo heroSkinBaseVo in Proxy.heroProxy.getHeroSkinBaseVos(heroId))
        {
            skinList.Add(new HeroSkinItemVo(heroSkinBaseVo.Id));
        }
        skinGrid.flushData();
    }
    void recenterSkinItems()
    {
        // Only cards with a bound VO whose selected flag is set are centered. If no card matches,
        // the strip keeps its position.
        foreach (BaseItemRender item in skinGrid.views)
        {
            HeroSkinItem heroSkinItem = item as HeroSkinItem;
            if (heroSkinItem != null)
            {
                if (heroSkinItem.heroSkinItemVo != null && heroSkinItem.heroSkinItemVo.selected)
                {
                    uiCenterOnChild.CenterOn(heroSkinItem.transform);
                }
            }
        }
    }
}
