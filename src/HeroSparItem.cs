/*
 * Builds one entry of the spark shop from a SparShopBaseMap row. The VO takes its item type and id
 * from that row, a single cost from the row's cost type and amount, and its selected flag from the
 * proxy. Non-tool entries can be bought while not owned. Tool entries get a limit label and can be
 * bought while purchases remain. The renderer shows either the buy button or the gray one, and the
 * gray one shows a tip chosen by item type.
 */
using System;
using UnityEngine;

public class HeroSparItemVo : BasePropItemVo
{
    public string labLimit;
    public int id;
    public bool showBuy;
    public HeroSparItemVo(int id)
    {
        // Keeps the row id apart from itemId, because remaining counts and the shop tip are keyed
        // by the row, not the item.
        this.id = id;
        SparShopBaseVo sparShopBaseVo = BaseData.SparShopBaseMap[id];
        init((protocol.ITEM_TYPE)sparShopBaseVo.Type, sparShopBaseVo.TypeId);
        // Clearing first leaves costList with exactly one entry, built from the row.
        costList.Clear();
        costList.Add(new BaseCostItemVo((protocol.ITEM_TYPE)sparShopBaseVo.CostType, sparShopBaseVo.CostNum));
        labLimit = string.Empty;
        selected = itemId == Proxy.heroProxy.getSelectedItemId();
        showBuy = !isHad;
        if (itemType == protocol.ITEM_TYPE.TOOL)
        {
            int remainCount = Proxy.heroProxy.getSparRemainCount(id);
            // For example, 2 remaining of a limit of 5 formats the label with 2/5 and shows buy,
            // while 0 remaining shows the gray button.
            labLimit = string.Format("限购：{0}/{1}", remainCount, sparShopBaseVo.LimitNum);
            showBuy = remainCount > 0;
        }
    }
}
public class HeroSparItem : BasePropItem
{
    public UILabel labLimit;
    public GameObject btnBuyGray;
    public GameObject btnBuy;
    HeroSparItemVo heroSparItemVo;
    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new[] { "btnBuy", "btnBuyGray", "labLimit" }, string.Empty);

        UIEventListener.Get(btnBuy).onClick = onClickBuy;
        UIEventListener.Get(btnBuyGray).onClick = onClickBuyGray;
        UIEventListener.Get(gameObject).onHover = onHoverItem;
    }
    void onClickBuy(GameObject go)
    {
        if (Proxy.heroProxy.selectedTab == HeroTabEnum.phantom)
        {
            View.heroView.redrawUserShowItem();
            HeroPhantom.destory();
        }
        // Opens the tip by spark row id, unlike shop rows, which pass item type and item id.
        Proxy.shopTipProxy.show(heroSparItemVo.id);
    }
    void onClickBuyGray(GameObject go)
    {
        // The default text covers non-tool entries. Tools use the second text, since their gray
        // state comes from the purchase limit.
        string str = "你已拥有这个皮肤";
        if (heroSparItemVo.itemType == protocol.ITEM_TYPE.TOOL)
        {
            str = "今日已无购买次数";
        }
        Proxy.textTipProxy.addText(str);
    }
    void onHoverItem(GameObject go, bool isHover)
    {
        if (heroSparItemVo.itemType != protocol.ITEM_TYPE.TOOL)
        {
            return;
        }
        if (isHover)
        {
            View.heroView.heroDescPanel.show(heroSparItemVo.itemId, transform.position, new Vector3(-196, 0, 0));
        }
        else
        {
            View.heroView.heroDescPanel.hide();
        }
    }

    protected override void onClickItem(GameObject go)
    {
        View.heroView.heroSparPanel.selectSpar(heroSparItemVo.itemId);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        heroSparItemVo = data as HeroSparItemVo;
        if (heroSparItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        btnBuy.SetActive(heroSparItemVo.showBuy);
        btnBuyGray.SetActive(!heroSparItemVo.showBuy);
        // Non-tool entries set an empty label.
        labLimit.text = heroSparItemVo.labLimit;
    }

}
