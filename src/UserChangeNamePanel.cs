using UnityEngine;

/// <summary>
/// Rename panel of the profile screen. The name must be non-empty and pass the user name rules;
/// UserProxy applies it when NameSet answers.
/// </summary>
public class UserChangeNamePanel : MonoBehaviour
{
    public UIInput inputID;
    public GameObject btnSure;
    public GameObject btnClose;
    private bool isInit;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "inputID", "btnSure", "btnClose" });
        UIEventListener.Get(btnSure).onClick = onClickSure;
        UIEventListener.Get(btnClose).onClick = onClickClose;
    }

    private void onClickSure(GameObject go)
    {
        if (string.IsNullOrEmpty(inputID.value))
        {
            Proxy.textTipProxy.addText("名字不能为空!");
            return;
        }
        // isNameLegal gives its own message.
        if (!Proxy.userProxy.isNameLegal(inputID.value))
        {
            return;
        }
        // The NameSet reply carries no name, so the proxy must hold it before the request goes out.
        Proxy.userProxy.changedName = inputID.value;
        new NameSetRqst(inputID.value).send();
        hide();
    }

    private void onClickClose(GameObject go)
    {
        hide();
    }

    void Awake()
    {
        init();
    }

    public void show()
    {
        init();
        gameObject.SetActive(true);
        inputID.value = Model.userVo.commonUser.name;
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
