/*
 * Renders a user's avatar, frame, name and optional animated frame effect from a BaseUserItemVo.
 * The avatar is either a sprite named by the vo's icon or, when showPIcon is set, a texture loaded
 * from headImage; when both widgets exist, only one is visible. Several widgets are null-checked,
 * so a prefab may omit them.
 */
using UnityEngine;

public class BaseUserItem : BaseItemRender
{
    public UISprite icon;
    public UISprite bgIcon;
    public UISpriteAnimation bgEffect;
    public UITexture pIcon;
    public UILabel labName;
    public UILabel labVip;
    public GameObject vip;

    private bool isInit = false;
    private BaseUserItemVo baseUserItemVo;

    public BaseUserItem() { }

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
        Utils.setUiItemWithSameName(this, new[] { "bgIcon", "icon", "pIcon", "bgEffect" }, "icon");
        Utils.setUiItemWithSameName(this, new[] { "labName", "vip" }, string.Empty);
        Utils.setUiItemWithSameName(this, new[] { "labVip" }, "vip");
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
        if (labName != null)
        {
            labName.text = baseUserItemVo.labName;
        }
        if (bgIcon != null)
        {
            bgIcon.spriteName = baseUserItemVo.bgIcon;
        }
        if (bgEffect != null)
        {
            bgEffect.gameObject.SetActive(baseUserItemVo.showBgEffect);
            // namePrefix selects the frame sequence the sprite animation plays; the vo supplies
            // either a prefix or an empty string.
            bgEffect.namePrefix = baseUserItemVo.bgEffect;
        }
        if (pIcon != null)
        {
            pIcon.gameObject.SetActive(baseUserItemVo.showPIcon);
        }
        if (icon != null)
        {
            icon.gameObject.SetActive(!baseUserItemVo.showPIcon);
            icon.spriteName = baseUserItemVo.icon;
        }
        if (baseUserItemVo.showPIcon)
        {
            // The texture avatar is sized to 70% of the sprite avatar's width using integer math:
            // an icon 100 wide gives a 70 by 70 texture, and one 95 wide gives 66.
            int size = icon.width * 7 / 10;
            pIcon.width = size;
            pIcon.height = size;
            View.ui.setTexture(pIcon, baseUserItemVo.headImage);
        }
        if (vip != null)
        {
            vip.SetActive(baseUserItemVo.showVip);
            labVip.text = baseUserItemVo.strVip;
            vip.SetActive(false);
        }
    }
}
