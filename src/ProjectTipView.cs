/*
 * Collects a real name and ID card number, checks them locally and sends them as an FCMSet
 * request, then handles the server's reply. The view validates the input and sends it. The proxy
 * listens for the reply, stores the returned cm on Model and closes the panel once Model no longer
 * asks for it. Both share the proxy's isSend flag. It blocks repeat submissions until the reply
 * arrives, a two-second timer runs out, or the panel is shown again.
 */
using System.Collections.Generic;
using System.Collections;
using protocol;
using UnityEngine;

public class ProjectTipProxy : UIProxy<ProjectTipView>
{
    public bool isSend = false;

    public ProjectTipProxy()
    {        
    }
    
    protected override void init()
    {
        base.init();
        // Registering in init ties every FCMSet reply to this proxy; otherwise only the timer
        // would clear isSend.
        MsgManager.Instance.addEventListener(MSG.FCMSet, onFCMSet);
    }

    // 回复
    public void onFCMSet(GameEventArgs e)
    {
        FCMSetResponse response = (e.data as Message).response.fCMSetResponse;
        Model.cm = response.cm;
        this.isSend = false;
        // If Model still wants the panel, it stays open, and the reply only updates cm and isSend.
        if (!Model.isShowTheCmPanel())
        {
            Proxy.textTipProxy.addText("登记防沉迷信息成功！");
            this.hide();
            View.indexSceneView.redraw();
        }
    }
}

public class ProjectTipView : UIBaseView
{
    public GameObject btnSure;
    public GameObject btnCancel;
    public UIInput inputID;
    public UIInput inputName;

    public ProjectTipView()
    {
    }

    void Awake()
    {
        Utils.setUiItemWithSameName(this, new string[] { "inputName" }, "inputName");
        Utils.setUiItemWithSameName(this, new string[] { "inputID" }, "inputID");
        Utils.setUiItemWithSameName(this, new string[] { "btnSure", "btnCancel" }, "");
        UIEventListener.Get(btnSure).onClick = onClickSure;
        UIEventListener.Get(btnCancel).onClick = onClickCancel;
    }

    // 提交实名信息
    void onClickSure(GameObject go)
    {
        string trueName = inputName.value;
        string idCard = inputID.value;
        if (string.IsNullOrEmpty(trueName))
        {
            Proxy.textTipProxy.addText("请输入名字！");
            return;
        }
        if (string.IsNullOrEmpty(idCard))
        {
            Proxy.textTipProxy.addText("请输入身份证！");
            return;
        }
        if (trueName.Length < 2)
        {
            Proxy.textTipProxy.addText("名字至少两个字！");
            return;
        }
        // Only the length is checked, and only 15 or 18 passes. A 16-character value fails; any 18
        // characters pass.
        if (idCard.Length != 15 && idCard.Length != 18)
        {
            Proxy.textTipProxy.addText("身份证格式不正确！");
            return;
        }
        if (Proxy.projectTipProxy.isSend)
        {
            return;
        }
        Proxy.projectTipProxy.isSend = true;
        // Stopping earlier timers first leaves one reset timer running. An older timer then cannot
        // clear the flag partway through this new send.
        this.StopAllCoroutines();
        this.StartCoroutine(delayReset());
        new FCMSetRqst(trueName, idCard).send();
    }

    void onClickCancel(GameObject go)
    {
        this.hide();
    }

    public override void show()
    {
        base.show();
        // Opening the panel clears any flag left over from an earlier submission.
        Proxy.projectTipProxy.isSend = false;
        redraw();
    }

    public override void hide()
    {
        base.hide();
    }

    // 2秒后允许再次提交
    IEnumerator delayReset()
    {
        yield return new WaitForSeconds(2f);
        Proxy.projectTipProxy.isSend = false;
    }

    public void redraw()
    {
    }
}
