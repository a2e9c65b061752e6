/*
 * Rename editor: confirm checks the input, stores it in Proxy.armyProxy.reName, sends
 * ArmyRenameRqst and closes the view. Close only hides it.
 */
using UnityEngine;

public class ArmyNameTipView : UIBaseView
{
    public GameObject btnEnter;
    public GameObject btnClose;
    private bool isInit;
    public UIInput inputID;
    private void init()
    {
        if (isInit) { return; }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] {
            "btnEnter",
        }, "btn");
        Utils.setUiItemWithSameName(this, new string[] {
            "btnClose",
        }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] {
            "inputID"
        }, "armyNameInput");

        UIEventListener.Get(btnEnter).onClick = onClickEnter;
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onClickEnter(GameObject go)
    {
        // Empty input shows a text tip and keeps the view open.
        if (string.IsNullOrEmpty(inputID.value))
        {
            Proxy.textTipProxy.addText("名字不能为空!");
            return;
        }

        // A name rejected by userProxy.isNameLegal also keeps the view open, with no tip from this
        // method.
        if (!Proxy.userProxy.isNameLegal(inputID.value))
        {
            return;
        }

        // Kept in the proxy alongside the request so the new name can be read outside this view.
        Proxy.armyProxy.reName = inputID.value;

        new ArmyRenameRqst(inputID.value).send();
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
}
