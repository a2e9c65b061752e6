/*
 * Displays one name/value attribute row. updateData takes a BaseAttrItemVo, hides the row when
 * there is none, and otherwise copies its texts and colors onto the two labels.
 */
using UnityEngine;

public class BaseAttrItem : BaseItemRender
{
    public UILabel labValue;

    public UILabel labName;

    private bool isInit;

    public BaseAttrItem()
    {
    }

    private void init()
    {
        if (isInit)
        {
            return;
        }
        // The flag is set before binding, so Awake and updateData, which both call init, bind the
        // labels only once.
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "labName", "labValue" }, string.Empty);
    }

    private void Awake()
    {
        this.init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BaseAttrItemVo vo = data as BaseAttrItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labName.text = vo.labName;
        labName.color = vo.nameColor;
        labValue.text = vo.labValue;
        labValue.color = vo.valueColor;
    }
}
