/*
 * ArmyHeroTabItemVo passes a HeroTabEnum on to HeroTabItemVo. ArmyHeroTabItem renders one tab in a
 * grid, drawing its flag and background in a selected or unselected form. On click it asks the
 * army shop panel, reached through View.armyView, to select its tab.
 */
using UnityEngine;

public class ArmyHeroTabItemVo : HeroTabItemVo
{
    public ArmyHeroTabItemVo(HeroTabEnum heroTabEnum) : base(heroTabEnum)
    {
    }
}
public class ArmyHeroTabItem : BaseItemRender 
{
    public UISprite flagSelected;
    public UISprite flag;
    public GameObject bgSelected;
    public GameObject bg;
    private ArmyHeroTabItemVo heroTabItemVo;
    private bool isInit;

    private void init()
    {
        if (isInit) { return; }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] {
                "bg", "flag", "bgSelected","flagSelected"
        }, string.Empty);
        // The whole item is the click target, not a child button.
        UIEventListener.Get(this.gameObject).onClick = onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        View.armyView.armyPanel.armyShopPanel.selectTab(this.heroTabItemVo.heroTabEnum);
    }
    void Awake()
    {
        this.init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        this.init();
        this.heroTabItemVo = data as ArmyHeroTabItemVo;
        if (this.heroTabItemVo == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);

        this.flag.spriteName = this.heroTabItemVo.flag;
        this.flagSelected.spriteName = this.heroTabItemVo.flagSelected;
        // Each pair shows exactly one of its normal and selected forms, e.g. selected true shows
        // flagSelected and bgSelected and hides flag and bg.
        this.flag.gameObject.SetActive(!this.heroTabItemVo.selected);
        this.bg.SetActive(!this.heroTabItemVo.selected);
        this.flagSelected.gameObject.SetActive(this.heroTabItemVo.selected);
        this.bgSelected.SetActive(this.heroTabItemVo.selected);
    }
}
