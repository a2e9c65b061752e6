/*
 * Offers three red bag send options and closes itself shortly after one is chosen. Each option
 * records its type in armyProxy.luckyBagType, sends ArmyRedSendRqst with that type, and starts a
 * coroutine that hides the view 0.1 seconds later. Option 1 also uses up a local free count, and
 * option 3 is limited by myCommander. redraw shows either the free label or the cost grid,
 * depending on freeCount.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class LuckyBagSendTipView : UIBaseView
{
    public GameObject btnClose;
    public GameObject luckBagSendItem;
    public GameObject luckBagSendItem1;
    public GameObject luckBagSendItem2;
    public GameObject freeLabel;
    public  GameObject moneyGridBig;
    private bool isInit;

    private void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        Utils.setUiItemWithSameName(this, new string[] { "btnClose" }, string.Empty);
        Utils.setUiItemWithSameName(this, new string[] { "luckBagSendItem", "luckBagSendItem1", "luckBagSendItem2" }, "userGrid");
        Utils.setUiItemWithSameName(this, new string[] { "freeLabel"
        , "moneyGridBig"}, "userGrid/luckBagSendItem");


        UIEventListener.Get(btnClose).onClick = onClickClose;
        UIEventListener.Get(luckBagSendItem).onClick = onClickLucky1;
        UIEventListener.Get(luckBagSendItem1).onClick = onClickLucky2;
        UIEventListener.Get(luckBagSendItem2).onClick = onClickLucky3;

    }

    void onClickLucky1(GameObject go)
    {
        Proxy.armyProxy.luckyBagType = 1;
        ArmyRedSendRqst req =new ArmyRedSendRqst(1);
        req.send();
        // The free count is lowered locally right after the send and never goes below zero, so the
        // cost grid appears once it reaches 0.
        if (Model.armyVo.freeCount>0)
        {
            Model.armyVo.freeCount--;
        }
        StartCoroutine(onSumbitSearch1111());
    }

    void onClickLucky2(GameObject go)
    {
        Proxy.armyProxy.luckyBagType = 2;
        ArmyRedSendRqst req = new ArmyRedSendRqst(2);
        req.send();
        // Started by name, so this string must keep matching the method name; renaming the method
        // stops the hide.
        StartCoroutine("onSumbitSearch1111");
    }

    void onClickLucky3(GameObject go)

    {
        // Only a myCommander of 1 or 2 may send this type. Any other value gets a text tip, and
        // nothing is stored or sent.
        if (Model.armyVo.myCommander!=1&&Model.armyVo.myCommander!=2)
        {
            Proxy.textTipProxy.addText("只有族长和副族长才可以发放");
            return;
        }
        Proxy.armyProxy.luckyBagType = 3;
        ArmyRedSendRqst req = new ArmyRedSendRqst(3);
        req.send();
        StartCoroutine(onSumbitSearch1111());
    }

    IEnumerator onSumbitSearch1111()
    {
        yield return new WaitForSeconds(0.1f);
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

    public override void show()
    {
        // init runs before SetActive because Awake has not yet run on an inactive object, and
        // redraw needs the looked-up children.
        init();
        gameObject.SetActive(true);
        redraw();
    }

    public void redraw()
    {
        redrawArmyUserList();

    }

    private void redrawArmyUserList()
    {

        // Exactly 0 shows the cost grid; any other value shows the free label.
        if (Model.armyVo.freeCount==0)
        {
            freeLabel.SetActive(false);
            moneyGridBig.SetActive(true);
        }
        else
        {

            freeLabel.SetActive(true);
            moneyGridBig.SetActive(false);
        }







    }


}
