/*
 * Shows a cost entry as an icon sprite plus a count label, filled from a BaseCostItemVo. A null or
 * wrong-typed data object hides the whole item instead.
 */
using UnityEngine;

public class BaseCostItem : BaseItemRender
{
    public UISprite icon;

    public UILabel labCount;

    private bool isInit;

    public BaseCostItem()
    {
    }

    protected void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        initItem();
    }

    /// <summary>
    /// This is virtual so subclasses can bind extra fields. It runs once through init, whether
    /// Awake or updateData comes first.
    /// </summary>
    protected virtual void initItem()
    {
        Utils.setUiItemWithSameName(this, new string[] { "labCount", "icon" }, string.Empty);
    }

    private void Awake()
    {
        this.init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BaseCostItemVo vo = data as BaseCostItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labCount.text = vo.labCount;
        labCount.color = vo.countColor;
        icon.spriteName = vo.icon;
    }
}
