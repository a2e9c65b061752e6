/*
 * Army panel tab button. updateData keeps its ArmyTabItemVo and hides the button when the data is
 * not one. A click passes the tab's enum to the army panel's selectTab.
 */
using UnityEngine;

using protocol;

public class ArmyTabItem : BaseTabItem
{
    private ArmyTabItemVo armyTabItemVo;

    protected override void onClickItem(GameObject go)
    {
        View.armyView.armyPanel.selectTab(armyTabItemVo.armyTabEnum);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        armyTabItemVo = data as ArmyTabItemVo;
        if (armyTabItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
    }
}
