/*
 * Shows a reward's icon sprite and count from a BaseRewardItemVo, hiding itself when the data is
 * not one; the optional experience marker follows the vo's exp flag.
 */
using UnityEngine;

public class BaseRewardItem : BaseItemRender
{
    public UISprite icon;
    public UISprite experience;
    public UILabel labCount;

    private bool isInit = false;

    public BaseRewardItem() { }

    /// <summary>
    /// Runs initItem once, from Awake or from the first updateData, whichever comes first.
    /// </summary>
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
        Utils.setUiItemWithSameName(this, new[] { "labCount", "icon", "experience" }, string.Empty);
    }

    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BaseRewardItemVo baseRewardItemVo = data as BaseRewardItemVo;
        if (baseRewardItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // experience may be left unbound, so it is null-checked, while icon and labCount are used
        // directly.
        if (experience != null)
        {
            experience.gameObject.SetActive(baseRewardItemVo.exp);
        }
        labCount.text = baseRewardItemVo.labCount;
        icon.spriteName = baseRewardItemVo.icon;
    }
}
