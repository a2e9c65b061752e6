/*
 * Renders a user showcase from a BaseUserShowItemVo: frame, name and level sprites, a tool grid, a
 * hero animator, an optional bubble animator and four foreground decorations. One-time setup binds
 * the widgets and creates the foregrounds. Each updateData then applies the vo's sprite names,
 * sorting orders and decoration indices, leaving active only the foreground that matches
 * foregroundIndex. Non-matching data hides the whole item.
 */
using UnityEngine;

public class BaseUserShowItem : BaseItemRender
{
    public UISprite bgLevel;
    public UISprite bgUser;
    public UISprite bgName;
    public UISprite level;
    public GameObject foreground;
    public GameObject foreground1;
    public GameObject foreground2;
    public GameObject foreground3;
    public GameObject foreground4;
    public UILabel labName;
    public UILabel leveNum;
    public DataGroup toolGrid;
    public GameObject heroModel;
    public GameObject bubble;

    private bool isInit = false;

    public BaseUserShowItem() { }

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
        Utils.setUiItemWithSameName(this, new[] { "toolGrid", "foreground" }, string.Empty);
        Utils.setUiItemWithSameName(this, new[] { "bgName", "labName" }, "name");
        Utils.setUiItemWithSameName(this, new[] { "bgLevel", "level", "leveNum" }, "level");
        Utils.setUiItemWithSameName(this, new[] { "bubble" }, "bubble");
        Utils.setUiItemWithSameName(this, new[] { "heroModel" }, "hero");
        Utils.setUiItemWithSameName(this, new[] { "bgUser" }, string.Empty);
        // Because initForeground runs inside the one-time setup, the four foreground objects are
        // fetched and parented only once per item.
        initForeground();
        initTool();
    }

    /// <summary>
    /// Subclasses may override this; the tool grid is optional and is skipped when null.
    /// </summary>
    protected virtual void initTool()
    {
        if (toolGrid != null)
        {
            toolGrid.init(null, typeof(BaseToolItem));
        }
    }

    /// <summary>
    /// Each object from View.ui.getForeground is hidden and placed under the foreground container,
    /// replacing whatever the four fields held; updateData later decides which one shows.
    /// </summary>
    private void initForeground()
    {
        foreground1 = View.ui.getForeground(1);
        foreground1.SetActive(false);
        Utils.setParent(foreground1, foreground);

        foreground2 = View.ui.getForeground(2);
        foreground2.SetActive(false);
        Utils.setParent(foreground2, foreground);

        foreground3 = View.ui.getForeground(3);
        foreground3.SetActive(false);
        Utils.setParent(foreground3, foreground);

        foreground4 = View.ui.getForeground(4);
        foreground4.SetActive(false);
        Utils.setParent(foreground4, foreground);
    }

    private void Awake()
    {
        init();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        BaseUserShowItemVo baseUserShowItemVo = data as BaseUserShowItemVo;
        if (baseUserShowItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        bgName.spriteName = baseUserShowItemVo.bgName;
        labName.text = baseUserShowItemVo.labName;
        bgLevel.spriteName = baseUserShowItemVo.bgLevel;
        level.spriteName = baseUserShowItemVo.levelSpriteName;
        bgUser.spriteName = baseUserShowItemVo.bgUser;

        if (leveNum != null)
        {
            leveNum.text = baseUserShowItemVo.strLevel;
        }
        if (toolGrid != null)
        {
            toolGrid.flushData(baseUserShowItemVo.toolList);
        }
        // foregroundIndex values 12 to 15 map to foreground1 to foreground4. With index 13, only
        // foreground2 is active and the other three are hidden. Each foreground receives
        // foregroundSortOrder whether or not it is shown.
        if (foreground1 != null)
        {
            // foreground1 and foreground4 take the order through a UIPanel on their root.
            // foreground2 and foreground3 use a MeshRenderer found among their children, and the
            // true argument includes inactive children in that search.
            UIPanel bgParticle = foreground1.GetComponent<UIPanel>();
            bgParticle.sortingOrder = baseUserShowItemVo.foregroundSortOrder;
            foreground1.SetActive(baseUserShowItemVo.foregroundIndex == 12);
        }
        if (foreground2 != null)
        {
            MeshRenderer bgParticle = foreground2.GetComponentInChildren<MeshRenderer>(true);
            bgParticle.sortingOrder = baseUserShowItemVo.foregroundSortOrder;
            foreground2.SetActive(baseUserShowItemVo.foregroundIndex == 13);
        }
        if (foreground3 != null)
        {
            MeshRenderer bgParticle = foreground3.GetComponentInChildren<MeshRenderer>(true);
            bgParticle.sortingOrder = baseUserShowItemVo.foregroundSortOrder;
            foreground3.SetActive(baseUserShowItemVo.foregroundIndex == 14);
        }
        if (foreground4 != null)
        {
            UIPanel bgParticle = foreground4.GetComponent<UIPanel>();
            bgParticle.sortingOrder = baseUserShowItemVo.foregroundSortOrder;
            foreground4.SetActive(baseUserShowItemVo.foregroundIndex == 15);
        }
        // The bubble is updated only when it has an Animator; its sprite and the hero sprite share
        // the vo's modelSortOrder.
        if (bubble != null && bubble.GetComponent<Animator>() != null)
        {
            SpriteRenderer spriteModel = bubble.GetComponentInChildren<SpriteRenderer>();
            spriteModel.sortingOrder = baseUserShowItemVo.modelSortOrder;
            bubble.GetComponent<Animator>().runtimeAnimatorController = Utils.getBombIdleById(baseUserShowItemVo.bubbleIndex);
        }
        if (heroModel != null)
        {
            SpriteRenderer spriteModel = heroModel.GetComponentInChildren<SpriteRenderer>();
            spriteModel.sortingOrder = baseUserShowItemVo.modelSortOrder;
            // The hero's idle controller is chosen by skin id, with the second argument fixed at
            // 1.
            heroModel.GetComponent<Animator>().runtimeAnimatorController = Utils.getHeroIdleById(baseUserShowItemVo.skinId, 1);
        }
    }
}
