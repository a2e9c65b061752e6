/*
 * Shows a tool as a single background sprite taken from a BaseToolItemVo and hides itself for any
 * other data; setup runs once, from Awake or from the first updateData.
 */
using UnityEngine;

public class BaseToolItem : BaseItemRender
{
    public UISprite bg;

    private bool isInit = false;

    public BaseToolItem() { }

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
        Utils.setUiItemWithSameName(this, new[] { "bg" }, string.Empty);
    }

    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BaseToolItemVo vo = data as BaseToolItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        bg.spriteName = vo.bg;
    }
}
