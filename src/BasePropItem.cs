/*
 * Renders one prop entry from a BasePropItemVo. A one-time setup binds the child widgets, prepares
 * the cost grid with BaseCostItem renderers and hooks the click. Each updateData call then copies
 * the vo's texts, icon, flags and cost list onto those widgets. Null or wrong-typed data hides the
 * whole item. Subclasses extend setup through initItem and handle clicks by overriding
 * onClickItem.
 */
using UnityEngine;
using protocol;

public class BasePropItem : BaseItemRender
{
    public GameObject selected;
    public GameObject bgSelected;
    public GameObject bg;
    public UISprite icon;
    public UILabel labHad;
    public UILabel labName;
    public DataGroup costGrid;

    private bool isInit = false;
    public BasePropItemVo basePropItemVo;

    public BasePropItem() { }

    /// <summary>
    /// Guarded so initItem runs once, whichever of Awake or updateData reaches it first; updateData
    /// can arrive before Awake on an object that has never been active.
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
        Utils.setUiItemWithSameName(this, new[] { "labName", "costGrid", "icon", "labHad", "selected", "bgSelected", "bg" }, string.Empty);
        costGrid.init(null, typeof(BaseCostItem));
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
        this.basePropItemVo = data as BasePropItemVo;
        if (basePropItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        labName.text = basePropItemVo.labName;
        icon.spriteName = basePropItemVo.icon;
        labHad.gameObject.SetActive(basePropItemVo.isHad);
        labHad.text = basePropItemVo.labHad;
        costGrid.gameObject.SetActive(basePropItemVo.isCost);
        costGrid.flushData(basePropItemVo.costList);
        // The plain background and the selection visuals are opposite states; selected and
        // bgSelected are optional and null-checked.
        bg.SetActive(!basePropItemVo.selected);
        if (selected != null)
        {
            selected.SetActive(basePropItemVo.selected);
        }
        if (bgSelected != null)
        {
            bgSelected.SetActive(basePropItemVo.selected);
        }
    }
}
