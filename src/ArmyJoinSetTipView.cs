/*
 * Join-level editor: show starts from the army's current limitRankId, the switch buttons step the
 * level between 1 and the MAX_MEMBER_LEVEL variable, and confirm sends ArmyRankIdSetRqst. The
 * model is not changed here. The chosen level is left in Proxy.armyJoinSetTipProxy, whose
 * ArmyRankIdSet handler writes it into the model.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmyJoinSetTipView : UIBaseView
{
    public GameObject btnEnter;
    public GameObject btnClose;
    public SwitchComponent switchComponent;
    private bool isInit;
    private int startInt = 1;//初始化加入军团等级
    private void init()
    {
        if (isInit) { return; }
        isInit = true;

        Utils.addUIItemComponent(this, new string[]
        {
            "switchComponent"
        }, string.Empty);

        Utils.setUiItemWithSameName(this, new string[] {
            "btnEnter",
        }, "btn");
        Utils.setUiItemWithSameName(this, new string[] {
            "btnClose",
        }, string.Empty);
        UIEventListener.Get(btnEnter).onClick = onClickEnter;
        UIEventListener.Get(btnClose).onClick = onClickClose;
        switchComponent.NextChange = nextChange;
        switchComponent.PreviewChange = previewChange;
    }

    /// <summary>
    /// 等级增加
    /// </summary>
    private void nextChange()
    {
        // At the upper bound the value is clamped and not redrawn, e.g. with a maximum of 10 and a
        // level of 10, another press leaves it at 10.
        if (startInt >= BaseData.VariableBaseMap[Variable.MAX_MEMBER_LEVEL].intValue)
        {
            startInt = BaseData.VariableBaseMap[Variable.MAX_MEMBER_LEVEL].intValue;
            return;
        }
        startInt++;
        redraw();

    }

    private void previewChange()
    {
        // Level 1 is the floor; pressing previous at level 1 does nothing.
        if (startInt < 2)
        {
            startInt = 1;
            return;
        }
        startInt--;
        redraw();
    }

    private void onClickEnter(GameObject go)
    {
        new ArmyRankIdSetRqst(startInt).send();
        // Stored so the proxy's ArmyRankIdSet handler can apply this level to the model.
        Proxy.armyJoinSetTipProxy.getStartInt = startInt;
        hide();
    }

    public override void show()
    {
        this.gameObject.SetActive(true);
        startInt = Model.armyVo.myCommonArmy.limitRankId;
        redraw();
    }

    public void redraw()
    {
        redrawInt();
    }

    //重绘等级
    private void redrawInt()
    {
        switchComponent.setNumberLabel(string.Format("等级：{0}",startInt));
    }
    private void onClickClose(GameObject go)
    {
        hide();
    }
    void Awake()
    {
        this.init();
    }
}
