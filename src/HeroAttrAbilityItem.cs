/*
 * One cell of a hero attribute bar. Its data turns a level type into a sprite name, so index 2
 * gives attr_2. The renderer applies that sprite to bg and hides itself for data of any other
 * type.
 */
using UnityEngine;
public class HeroAttrAbilityItemVo
{
    public string bg;
    public HeroAttrAbilityItemVo(int index)
    {
        bg = string.Format("attr_{0}", index);
    }
}
public class HeroAttrAbilityItem : BaseItemRender
{
    public UISprite bg;
    bool isInit;

    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "bg" });
    }

    void Awake()
    {
        init();
    }
    public override void updateData(object data)
    {
        base.updateData(data);

        init();

        HeroAttrAbilityItemVo heroAttrAbilityItemVo = data as HeroAttrAbilityItemVo;
        if (heroAttrAbilityItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        bg.spriteName = heroAttrAbilityItemVo.bg;
    }
}
