/*
 * Holds the mail screen's shared state and reacts to the server's mail replies. mailID is the mail
 * open in the content panel, readMailID is the last mail sent a read request, mailIdList holds the
 * ticked ids and allMailList every listed id. A list reply replaces the model and shows either the
 * panel or the empty placeholder. Claim and delete replies apply the user update, show any added
 * items, clear the ticks and ask for the list again, which leads back to the list handler.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class MailProxy : UIProxy<MailView>
{
    public int mailID;
    public int readMailID;
    public List<int> mailIdList = new List<int> ();
    public List<int> allMailList = new List<int> ();
    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.MailList, onMailListGet);
        MsgManager.Instance.addEventListener(MSG.MailDel, onMailDelGetReward);
        MsgManager.Instance.addEventListener(MSG.MailReward, onMailRewardGet);
        MsgManager.Instance.addEventListener(MSG.MailRead, onMailRead);
    }

    private void onMailRead(GameEventArgs e)
    {
        // The reply is not read; the mail is found through readMailID, which the row sets before
        // sending the request.
        var readMail = Model.mailVo.commonMailList.Find (x => x.id == readMailID);
        if (readMail != null)
            readMail.isRead = true;
        Proxy.mailProxy.view.mailPanel.redrawAgain ();
    }

    private void onMailRewardGet(GameEventArgs e)
    {
        MailRewardResponse resp = (e.data as Message).response.mailRewardResponse;
        Model.userVo.update (resp.commonUpdate);
        if (resp.commonUpdate != null && resp.commonUpdate.addItemList != null && resp.commonUpdate.addItemList.Count > 0)
        {
            Proxy.rewardTipProxy.updateReward (resp.commonUpdate);
            Proxy.rewardTipProxy.show ();
        }
        Proxy.mailProxy.mailIdList.Clear ();
        // The list is refetched instead of being edited locally, so the view is rebuilt from the
        // server's list.
        new BaseRqst(MSG.MailList).send();
        Proxy.mailProxy.view.mailPanel.mailContentPanel.hide ();
    }

    private void onMailDelGetReward(GameEventArgs e)
    {
        MailDelResponse resp = (e.data as Message).response.mailDelResponse;
        Model.userVo.update (resp.commonUpdate);
        if (resp.commonUpdate != null && resp.commonUpdate.addItemList != null && resp.commonUpdate.addItemList.Count > 0)
        {
            Proxy.rewardTipProxy.updateReward (resp.commonUpdate);
            Proxy.rewardTipProxy.show ();
        }
        Proxy.mailProxy.mailIdList.Clear ();
        new BaseRqst(MSG.MailList).send();
        Proxy.mailProxy.view.mailPanel.mailContentPanel.hide ();
    }

    private void onMailListGet(GameEventArgs e)
    {
        MailListResponse resp = (e.data as Message).response.mailListResponse;
        Model.mailVo.clear ();
        Model.mailVo.updateMailVos (resp.list);
        // An empty inbox hides the panel and shows mailNull instead.
        if (resp.list.Count == 0)
        {
            Proxy.mailProxy.view.mailPanel.hide ();
            Proxy.mailProxy.view.mailNull.SetActive (true);
        }
        else
        {
            Proxy.mailProxy.view.mailPanel.show ();
            Proxy.mailProxy.view.mailNull.SetActive (false);
        }
    }
}
