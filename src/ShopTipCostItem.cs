/*
 * Cost cell for the shop tip that adds a name label to the base cost item; updateData hides the
 * cell unless the data is a ShopTipCostItemVo, and otherwise shows its name.
 */
using UnityEngine;

public class ShopTipCostItem : BaseCostItem
{
    public UILabel labName;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] {
            "labName",
        });
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);
        init();
        ShopTipCostItemVo shopTipCostItemVo = data as ShopTipCostItemVo;
        if (shopTipCostItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        labName.text = shopTipCostItemVo.labName;
    }
}
