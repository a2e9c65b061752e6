/*
 * Notice editor: show prefills the input from Proxy.armyGxTipProxy.inputText. The confirm button
 * stores the text in Proxy.armyProxy.noticeName, sends ArmyNoticeSetRqst with it and closes the
 * view.
 */
using UnityEngine;

public class ArmyGxTipView : UIBaseView
{
    public GameObject btnGoldCreate;
    public GameObject btnClose;
    public UIInput inputID;
    private bool isInit;

    private void init()
    {
        if (isInit) { return; }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] {
            "btnGoldCreate", "btnDiamondCreate"
        }, "btn");
        Utils.setUiItemWithSameName(this, new string[] {
            "inputID"
        }, "armyNameInput");
        Utils.setUiItemWithSameName(this, new string[] {
            "btnClose",
        }, string.Empty);

        UIEventListener.Get(btnGoldCreate).onClick = onClickGold;

        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onClickGold(GameObject go)
    {
        // Only null is rejected here, so an empty string is stored and sent.
        if (inputID.value == null) { return; }

        Proxy.armyProxy.noticeName = inputID.value;

        new ArmyNoticeSetRqst(inputID.value).send();
        hide();

    }

    private void onClickClose(GameObject go)
    {
        hide();
    }

    void Awake()
    {
        this.init();
    }

    public override void show()
    {
        base.show();
        // A null or empty inputText clears the field, so text from an earlier edit does not carry
        // over.
        if (string.IsNullOrEmpty(Proxy.armyGxTipProxy.inputText))
        {
            inputID.value = string.Empty;
        }
        else
        {
            inputID.value = Proxy.armyGxTipProxy.inputText;
        }
    }
}
