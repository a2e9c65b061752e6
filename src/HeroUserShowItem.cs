/*
 * Defines the preview of the player's hero on the hero screen: the chosen skin, name, level, tool
 * slots and decor skins. The VO turns each tool id into a HeroToolItemVo, so the tool grid renders
 * HeroToolItem slots with drag and double-click handling. The renderer adds a HeroPhantom
 * component in initItem. showPhantom hides the model, bubble and foreground while the phantom
 * plays, and restores them when the phantom's callback fires or hidePhantom is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroUserShowItemVo : BaseUserShowItemVo
{

    public HeroUserShowItemVo(int skinId, string name, int level, List<int> toolGridList, List<protocol.BattleDecorSkin> decorSkinList)
        : base(skinId, name, level, toolGridList, decorSkinList)
    {

    }
    protected override void initTool(List<int> toolGridList)
    {
        toolList.Clear();
        // A null tool list leaves toolList empty instead of failing.
        if (toolGridList != null)
        {
            for (int i = 0; i < toolGridList.Count; i++)
            {
                toolList.Add(new HeroToolItemVo(toolGridList[i]));
            }
        }
    }

}

public class HeroUserShowItem : BaseUserShowItem
{
    public HeroPhantom heroPhantom;

    public HeroUserShowItemVo heroUserShowItemVo;
    protected override void initItem()
    {
        base.initItem();
        heroPhantom = gameObject.AddComponent<HeroPhantom>();
    }

    protected override void initTool()
    {
        if (toolGrid != null)
        {
            // Sets the grid's item type to HeroToolItem, and only when the prefab has a tool grid.
            toolGrid.init(null, typeof(HeroToolItem));
        }
    }
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        heroUserShowItemVo = data as HeroUserShowItemVo;
        if (heroUserShowItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
    }
    public void showPhantom()
    {
        showModel(false);
        // The callback puts the model back once the phantom is done, so the preview is not left
        // empty.
        heroPhantom.show(heroUserShowItemVo.phantomIndex, heroUserShowItemVo.skinId, () =>
        {
            showModel(true);
        });
    }
    public void hidePhantom()
    {
        heroPhantom.hide();
        showModel(true);
    }
    void showModel(bool isShow)
    {
        // Toggles the parents of heroModel and bubble, so everything under those parents shows or
        // hides along with them.
        heroModel.transform.parent.gameObject.SetActive(isShow);
        bubble.transform.parent.gameObject.SetActive(isShow);
        foreground.SetActive(isShow);

    }
}
