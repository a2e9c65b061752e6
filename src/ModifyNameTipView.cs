/*
 * Rename dialog: show() fills the input with the current name and keeps it in ptid. Confirming a
 * different name sends it to the server and updates the model at once, and the proxy closes the
 * dialog when the reply comes. Confirming the same name closes the dialog directly and clears
 * isNewUser.
 */
using UnityEngine;
using protocol;

public class ModifyNameTipView : UIBaseView
{
    public GameObject btnSure;
    public UIInput inputID;
    string ptid;
    void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[]{"inputID"},"inputID");
        Utils.setUiItemWithSameName(this, new string[]{"btnSure"});
        UIEventListener.Get(btnSure).onClick = onClickSure;
    }

    void onClickSure(GameObject go)
    {
        if (inputID.value != ptid)
        {
            Proxy.userProxy.changedName = inputID.value;
            new NameSetRqst(inputID.value).send();
            Model.userVo.commonUser.name = inputID.value;
        }
        else
        {
            hide();
            View.main.showProjectTip();
            Model.userVo.isNewUser = false;
        }
    }

    public override void show()
    {
        base.show();
        redraw();
    }
    public void redraw()
    {
        redrawPtid();
    }

    private void redrawPtid()
    {
        ptid = Model.userVo.commonUser.name;
        inputID.value = ptid;
    }
}
