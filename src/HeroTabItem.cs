/*
 * Defines the data and button for one tab on the hero screen. Sprite names come from the enum's
 * integer value: for example, value 2 gives tab_2_0 for the normal state and tab_2_1 for the
 * selected state. selected is fixed at construction by comparing with the proxy's selectedTab, so
 * tabs change look only when the view rebuilds them. The renderer shows either the normal pair or
 * the selected pair of flag and background, and a click asks HeroView to switch tabs.
 */
using UnityEngine;

public class HeroTabItemVo
{
    public string flagSelected;
    public string flag;
    public bool selected;
    public HeroTabEnum heroTabEnum;

    public HeroTabItemVo(HeroTabEnum heroTabEnum)
    {
        this.heroTabEnum = heroTabEnum;
        flag = string.Format("tab_{0}_0", (int)heroTabEnum);
        flagSelected = string.Format("tab_{0}_1", (int)heroTabEnum);
        selected = heroTabEnum == Proxy.heroProxy.selectedTab;
    }

}
public class HeroTabItem : BaseItemRender
{

    public UISprite flagSelected;
    public UISprite flag;
    public GameObject bgSelected;
    public GameObject bg;

    HeroTabItemVo heroTabItemVo;
    bool isInit;
    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new[] { "bg", "flag", "bgSelected", "flagSelected" }, string.Empty);
        UIEventListener.Get(gameObject).onClick = onClickItem;
    }
    void onClickItem(GameObject go)
    {
        View.heroView.selectTab(heroTabItemVo.heroTabEnum);
    }

    void Awake()
    {
        init();
    }
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        heroTabItemVo = data as HeroTabItemVo;
        if (heroTabItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        flag.spriteName = heroTabItemVo.flag;
        flagSelected.spriteName = heroTabItemVo.flagSelected;
        // The normal and selected pairs are always opposite, so exactly one look is visible.
        flag.gameObject.SetActive(!heroTabItemVo.selected);
        bg.SetActive(!heroTabItemVo.selected);
        flagSelected.gameObject.SetActive(heroTabItemVo.selected);
        bgSelected.SetActive(heroTabItemVo.selected);

        // Each redraw of the prop tab sends a guide event carrying this object and the handler
        // name onClickItem.
        if (heroTabItemVo.heroTabEnum == HeroTabEnum.prop)
        {
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideGameObject, new GuideGameObjectVo(0, gameObject, "onClickItem")));
        }
    }
}
