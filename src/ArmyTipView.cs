/*
 * Dialog for creating an army with a typed name, paid with either gold or diamonds. show clears
 * the name input and fills the three cost labels from VariableBaseMap entries 35, 36 and 37. Each
 * create button requires a non-empty name that passes Proxy.userProxy.isNameLegal. It then sends
 * ArmyCreateRqst with a flag that is true for diamonds and false for gold, and closes the dialog.
 */
using UnityEngine;

public class ArmyTipView : UIBaseView
{
    public GameObject btnGoldCreate;
    public GameObject btnDiamondCreate;
    public GameObject btnClose;
    public UIInput inputID;
    public UILabel goldLabel1;
    public UILabel goldLabel2;
    public UILabel diamondsLabel;
    private bool isInit;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // The create buttons are bound with an extra "btn" argument, and the input is bound under
        // the name armyNameInput, unlike the other children.
        Utils.setUiItemWithSameName(this, new string[] { "btnGoldCreate", "btnDiamondCreate" }, "btn");
        Utils.setUiItemWithSameName(this, new string[] { "inputID" }, "armyNameInput");
        Utils.setUiItemWithSameName(this, new string[] { "btnClose", "goldLabel1", "goldLabel2", "diamondsLabel" });
        UIEventListener.Get(btnGoldCreate).onClick = onClickGold;
        UIEventListener.Get(btnDiamondCreate).onClick = onClickDiamond;
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onClickDiamond(GameObject go)
    {
        // An empty name shows a text tip and keeps the dialog open.
        if (string.IsNullOrEmpty(inputID.value))
        {
            Proxy.textTipProxy.addText("名字不能为空!");
            return;
        }
        // An illegal name returns here without a tip of its own, and the dialog stays open.
        if (!Proxy.userProxy.isNameLegal(inputID.value))
        {
            return;
        }
        // The gold handler below is identical except that it passes false.
        new ArmyCreateRqst(inputID.value, true).send();
        hide();
    }

    private void onClickGold(GameObject go)
    {
        if (string.IsNullOrEmpty(inputID.value))
        {
            Proxy.textTipProxy.addText("名字不能为空!");
            return;
        }
        if (!Proxy.userProxy.isNameLegal(inputID.value))
        {
            return;
        }
        new ArmyCreateRqst(inputID.value, false).send();
        hide();
    }

    private void onClickClose(GameObject go)
    {
        hide();
    }

    private void Awake()
    {
        init();
    }

    public override void show()
    {
        base.show();
        // The input is cleared on every show, so a name typed earlier does not carry over.
        inputID.value = string.Empty;
        goldLabel1.text = string.Format("[1f83de]创建家族需要等级：[-][ef3dff]{0}[-]", BaseData.VariableBaseMap[35].intValue);
        goldLabel2.text = string.Format("[1f83de]创建家族消耗金币：[-][ef3dff]{0}[-]", BaseData.VariableBaseMap[36].intValue);
        diamondsLabel.text = string.Format("[1f83de]创建家族消耗钻石：[-][ef3dff]{0}[-]", BaseData.VariableBaseMap[37].intValue);
    }
}
