/*
 * Icon-text editor opened from the army panel: confirm stores the input in
 * Proxy.armyProxy.iconName, sends ArmySetIconTextRqst with it and closes the view. Close only
 * hides it.
 */
using UnityEngine;

public class ArmyNameJunLingTipView : UIBaseView
{
    public GameObject btnEnter;
    public GameObject btnClose;
    private bool isInit;
    public UIInput inputID;
    /// <summary>
    /// Binding and click wiring run once, from Awake.
    /// </summary>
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
        // Only null is rejected; an empty string is stored and sent.
        if (inputID.value == null) { return; }

        Proxy.armyProxy.iconName = inputID.value;

        new ArmySetIconTextRqst(inputID.value).send();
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
