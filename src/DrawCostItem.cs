/*
 * Defines the two draw buttons. DrawCostItemVo derives single or multi mode, the sprite name and
 * the coin cost from an index. DrawCostItem renders that entry and sends a LuckDrawRqst when it is
 * clicked and the user can pay.
 */
using UnityEngine;
using protocol;

public class DrawCostItemVo : BaseCostItemVo
{
    public string bg;
    public bool isMulti;

    public DrawCostItemVo(int index)
        : base()
    {
        // Index 0 is a single draw and any other index is multi. For example, index 1 gives multi,
        // sprite "open_1", and the coin cost from VariableBaseMap[3].
        isMulti = index != 0;
        bg = string.Format("open_{0}", index);

        int configIndex = isMulti ? 3 : 2;
        init(ITEM_TYPE.COIN, BaseData.VariableBaseMap[configIndex].intValue);
    }
}

public class DrawCostItem : BaseCostItem
{
    public UISprite bg;

    private DrawCostItemVo drawCostItemVo;

    protected override void initItem()
    {
        base.initItem();

        Utils.setUiItemWithSameName(this, new string[] { "bg" });
        UIEventListener.Get(gameObject).onClick = onClickItem;
    }

    private void onClickItem(GameObject go)
    {
        // Returns without sending when costItemEnough reports that the user cannot cover the coin
        // count.
        if (!Proxy.userProxy.costItemEnough(drawCostItemVo.itemType, drawCostItemVo.count, true))
        {
            return;
        }

        new LuckDrawRqst(drawCostItemVo.isMulti).send();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();

        drawCostItemVo = data as DrawCostItemVo;
        // Data that is not a DrawCostItemVo hides the item instead of drawing it.
        if (drawCostItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        bg.spriteName = drawCostItemVo.bg;
    }

}
