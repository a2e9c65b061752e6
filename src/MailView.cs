/*
 * Root view of the mail module: it wires the back button to hide the module through
 * Proxy.mailProxy, and shows or hides the user money bar together with itself. MailPanel and the
 * empty-inbox placeholder mailNull are found as children.
 */
using UnityEngine;

public class MailView : ModuleBaseView
{
    public MailPanel mailPanel;
    public GameObject btnBack;
    public GameObject mailNull;
    bool isInit;

    void init()
    {
        if (isInit)
            return;
        isInit = true;
        Utils.setUiItemWithSameName (this, new string[]{"btnBack", "mailNull"});
        Utils.addUIItemComponent (this, new string[]{ "mailPanel" });
        UIEventListener.Get (btnBack).onClick = onClickBack;
    }

    void onClickBack(GameObject go)
    {
        Proxy.mailProxy.hide ();
    }

    void Awake()
    {
        init ();
    }

    public override void show()
    {
        base.show ();
        Proxy.userMoneyProxy.show();
    }

    public override void hide()
    {
        base.hide ();
        Proxy.userMoneyProxy.hide ();
    }
}
