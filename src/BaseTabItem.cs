/*
 * Renders a tab button from a BaseTabItemVo, showing either the normal label and background or the
 * selected pair, depending on the vo's selected flag. Clicks are hooked once in initItem and
 * handled by subclasses through onClickItem.
 */
using UnityEngine;

public class BaseTabItem : BaseItemRender
{
    public GameObject bgSelected;
    public GameObject bg;
    public UILabel labName;
    public UILabel labSelectedName;

    private BaseTabItemVo vo;
    private bool isInit = false;
    public BaseTabItem() { }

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
        Utils.setUiItemWithSameName(this, new[] { "labName", "labSelectedName", "bgSelected", "bg" }, string.Empty);
        UIEventListener.Get(this.gameObject).onClick = onClickItem;
    }

    protected virtual void onClickItem(GameObject go) { }

    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        this.vo = data as BaseTabItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labName.text = vo.labName;
        // Both labels carry the same text, so a selection change only toggles visibility: selected
        // true shows labSelectedName and bgSelected, false shows labName and bg.
        labSelectedName.text = vo.labName;
        labName.gameObject.SetActive(!vo.selected);
        bg.SetActive(!vo.selected);
        labSelectedName.gameObject.SetActive(vo.selected);
        bgSelected.SetActive(vo.selected);
    }
}
