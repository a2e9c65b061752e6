/*
 * One hero attribute row with an icon, a name and a ten-cell bar. The data object builds the bar
 * from an initial and a maximum value. The renderer binds its child widgets once, then pushes the
 * cell list into attrAbilityGrid, which renders each cell as a HeroAttrAbilityItem.
 */
using System.Collections.Generic;
using UnityEngine;
public class HeroAttrItemVo
{
    public string labName;
    public string icon;

    public List<HeroAttrAbilityItemVo> attrAbilityList = new List<HeroAttrAbilityItemVo>();

    //0数量 1速度 2威力
    private string[] propNames = new string[3] { "数量", "速度", "威力" };

    public HeroAttrItemVo(int itemId, int initValue, int maxValue)
    {
        icon = string.Format("p_{0}", itemId);
        // itemId must be 1 to 3; any other value indexes past propNames and throws.
        labName = propNames[itemId - 1];

        attrAbilityList.Clear();
        int attrAbilityType = 0;
        // Cells below initValue get type 1, cells below maxValue get type 2, and the rest get type
        // 0. For example, initValue 3 and maxValue 6 give three cells of type 1, three of type 2
        // and four of type 0.
        for (int i = 0; i < 10; i++)
        {
            if (i < initValue)
            {
                attrAbilityType = 1;
            }
            else if (i < maxValue)
            {
                attrAbilityType = 2;
            }
            else
            {
                attrAbilityType = 0;
            }
            attrAbilityList.Add(new HeroAttrAbilityItemVo(attrAbilityType));
        }

    }


}
public class HeroAttrItem : BaseItemRender
{
    public UISprite icon;
    public UILabel labName;
    public DataGroup attrAbilityGrid;

    bool isInit;

    void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "icon" });
        Utils.setUiItemWithSameName(this, new string[] { "labName" }, "name");
        Utils.setUiItemWithSameName(this, new string[] { "attrAbilityGrid" });

        attrAbilityGrid.init(null, typeof(HeroAttrAbilityItem));
    }

    void Awake()
    {
        init();
    }
    public override void updateData(object data)
    {
        base.updateData(data);

        init();

        HeroAttrItemVo heroAttrItemVo = data as HeroAttrItemVo;
        if (heroAttrItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        icon.spriteName = heroAttrItemVo.icon;
        labName.text = heroAttrItemVo.labName;

        attrAbilityGrid.flushData(heroAttrItemVo.attrAbilityList);
    }
}
