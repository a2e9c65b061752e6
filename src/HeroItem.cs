/*
 * Entry for one hero in the selection list. The data object derives everything from the hero id:
 * selection from heroProxy, state from whether the hero was bought, and the open flag, icon, name
 * and colors from the hero table. The renderer switches its UIState to the state's name and fills
 * its widgets. On click it selects the hero unless the hero is unknown or not open.
 */
using protocol;
using UnityEngine;


public class HeroItemVo
{
    public string bgName;
    public string icon;
    public string labName;//随着改变颜色
    public int heroId;
    public bool selected;
    public bool isOpen;
    public Color nameColor;
    public Color nameOutColor;
    string[] nameOutColorList = new string[] { "#002967", "#5a0067", "#673d00", "#67000a", "#67000a", "#67000a", "#5a0067" };
    string[] nameColorList = new string[] { "#73ff4e", "#fffd86", "#fff600", "#6fff68", "#fff668", "#fffd86", "#68fffd" };
    public HeroItemState currentState;
    public HeroItemVo(int heroId)
    {
        this.heroId = heroId;
        selected = heroId == Proxy.heroProxy.selectedHero;
        // An id missing from HeroBaseMap sets only the unknow state, which makes clicks do
        // nothing.
        HeroBaseVo heroVo = BaseData.HeroBaseMap.ContainsKey(heroId) ? BaseData.HeroBaseMap[heroId] : null;
        if (heroVo != null)
        {
            // Hero ids start at 1 while the arrays start at 0: hero 3 uses index 2, background
            // person_color_2 and the third entry of each color list. Both lists have seven
            // entries, so a listed hero id above 7 throws.
            int currentIndex = this.heroId - 1;
            //待解锁，未解锁
            currentState = Model.userVo.isHeroBuy(heroId) ? HeroItemState.normal : HeroItemState.locked;
            isOpen = heroVo.IsOpen == 1;
            icon = Proxy.userProxy.getItemIcon(ITEM_TYPE.HEAD_IMAGE, heroId);
            labName = heroVo.Name;
            bgName = string.Format("person_color_{0}", currentIndex);
            nameColor = Utils.hexToColor(nameColorList[currentIndex]);
            nameOutColor = Utils.hexToColor(nameOutColorList[currentIndex]);
        }
        else
        {
            currentState = HeroItemState.unknow;
        }
    }
}
public class HeroItem : BaseItemRender
{
    public UISprite bgName;
    public UISprite icon;
    public GameObject selected;
    public GameObject bgSelected;
    public UILabel labName;

    bool isInit;

    UIState uiState;
    HeroItemVo heroItemVo;

    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        uiState = GetComponent<UIState>();
        Utils.setUiItemWithSameName(this, new string[] { "bgName", "labName" }, "name");
        Utils.setUiItemWithSameName(this, new string[] { "selected", "icon", "bgSelected" });

        UIEventListener.Get(gameObject).onClick = onClickItem;
    }


    void onClickItem(GameObject go)
    {
        if (heroItemVo.currentState == HeroItemState.unknow)
        {
            return;
        }

        if (!heroItemVo.isOpen)
        {
            Proxy.textTipProxy.addText("英雄暂未开放！");
            return;
        }

        View.heroView.heroSelectPanel.selectHero(heroItemVo.heroId);
    }

    void Awake()
    {
        init();
    }
    public override void updateData(object data)
    {
        base.updateData(data);

        init();

        heroItemVo = data as HeroItemVo;
        if (heroItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        // The state enum's name is passed as the UIState state name, so the two must match.
        uiState.ChangeToState(heroItemVo.currentState.ToString());

        icon.spriteName = heroItemVo.icon;
        bgName.spriteName = heroItemVo.bgName;
        labName.text = heroItemVo.labName;
        labName.color = heroItemVo.nameColor;
        labName.effectColor = heroItemVo.nameOutColor;
        selected.SetActive(heroItemVo.selected);
        bgSelected.SetActive(heroItemVo.selected);
    }
}
