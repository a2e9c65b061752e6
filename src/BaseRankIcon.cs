/*
 * Shows one rank icon built from a BaseUserItemVo. Its four widget fields are bound once, from
 * Awake or from the first updateData, whichever runs first. Each update then hides the object when
 * the data is null or not a BaseUserItemVo. Otherwise it fills the background sprite, the effect
 * prefix, and either the head texture or the plain icon.
 */
using UnityEngine;

[System.Reflection.Obfuscation(Exclude = true)]
public class BaseRankIcon : BaseItemRender
{
    public UISprite icon;
    public UISprite bgIcon;
    public UISpriteAnimation bgEffect;
    public UITexture pIcon;
    bool isInit = false;
    BaseUserItemVo baseUserItemVo;
    protected void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        initItem();
    }

    protected virtual void initItem()
    {
        Utils.setUiItemWithSameName(this, new string[] { "bgIcon", "icon", "pIcon", "bgEffect" }, string.Empty);
    }
    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        baseUserItemVo = data as BaseUserItemVo;
        if (baseUserItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        bgIcon.spriteName = baseUserItemVo.bgIcon;
        bgEffect.gameObject.SetActive(baseUserItemVo.showBgEffect);
        bgEffect.namePrefix = baseUserItemVo.bgEffect;
        // pIcon and icon are exclusive alternatives. icon still gets its sprite name while hidden,
        // but the texture is loaded only when showPIcon is true.
        pIcon.gameObject.SetActive(baseUserItemVo.showPIcon);
        icon.gameObject.SetActive(!baseUserItemVo.showPIcon);
        icon.spriteName = baseUserItemVo.icon;
        if (baseUserItemVo.showPIcon)
        {
            View.ui.setTexture(pIcon, baseUserItemVo.headImage);
        }
    }


}
