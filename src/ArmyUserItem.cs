/*
 * Member row with a change button. updateData stores the ArmyUserItemVo, hides the row for any
 * other data, and sets maxName and the commander title: 1 and 2 get the two officer titles, and
 * any other value the member title. Clicking change sends ArmyTransferRqst for the row's uid and
 * hides the change-selection dialog.
 */
using UnityEngine;

public class ArmyUserItem : BaseUserItem
{
    public UILabel maxName;
    public UILabel armyName;
    public GameObject changeBtn;
    private ArmyUserItemVo vo;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] { "changeBtn", "maxName", "armyName" });
        UIEventListener.Get(changeBtn).onClick = onClickChange;
    }

    private void onClickChange(GameObject go)
    {
        new ArmyTransferRqst(vo.uid).send();
        Proxy.armyChangeTipSelectedProxy.hide();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as ArmyUserItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        armyName.text = vo.commander == 1 ? "族长" : vo.commander == 2 ? "副族长" : "成员";
        maxName.text = vo.maxName;
    }
}
