/*
 * A tool slot on the hero preview. Double-clicking it unequips the tool. Starting a drag asks
 * HeroView to put a drag copy at the slot's position. Ending a drag calls onUnPressTool with
 * needUnequip true, so a tool dropped anywhere other than a tool slot is unequipped.
 */
using UnityEngine;

public class HeroToolItemVo : BaseToolItemVo
{
    public HeroToolItemVo(int toolId)
        : base(toolId)
    {
    }
}

public class HeroToolItem : BaseToolItem
{
    public HeroToolItemVo heroToolItemVo;

    protected override void initItem()
    {
        base.initItem();

        UIEventListener.Get(gameObject).onDoubleClick = onDoubleClickItem;
        UIEventListener.Get(gameObject).onDragStart = onDragStartItem;
        UIEventListener.Get(gameObject).onDragEnd = onDragEndItem;
    }
    void onDoubleClickItem(GameObject go)
    {
        Proxy.heroProxy.unequipTool(heroToolItemVo.toolId);
    }
    void onDragStartItem(GameObject go)
    {
        View.heroView.onPressTool(heroToolItemVo.toolId, go.transform.position);
    }
    void onDragEndItem(GameObject go)
    {
        View.heroView.onUnPressTool(heroToolItemVo.toolId, true);
    }
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        heroToolItemVo = data as HeroToolItemVo;
        // Null data hides the slot.
        if (heroToolItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
    }
}
