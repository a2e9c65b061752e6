/*
 * Defines the row data and the row renderer for the mail list. MailPanel fills its grid with
 * MailInfoItemVo values, and each MailInfoItem draws one row: its title, read icon, tick box and a
 * highlight for the open mail. Clicking the row opens the mail in the content panel and first
 * sends a read request if the mail was unread. Clicking the tick box adds or removes the id in
 * Proxy.mailProxy.mailIdList, which the panel's bulk buttons use.
 */
using UnityEngine;
using System;
using protocol;

public class MailInfoItemVo
{
    public bool isRead;
    public int mailId;
    public string title;
    /// <summary>
    /// True marks a placeholder row with no mail; such rows switch to the hide state and ignore
    /// clicks.
    /// </summary>
    public bool isNull;

    public MailInfoItemVo(int mailId , string title ,bool isRead)
    {
        this.mailId = mailId;
        this.title = title;
        this.isRead = isRead;
        isNull = false;
    }

    public MailInfoItemVo(bool isNull)
    {
        this.isNull = isNull;
    }

}

public class MailInfoItem:BaseItemRender
{
    public UISprite mailIsOpen;
    public UISprite selectedMail;
    public UILabel mailTitle;
    public UISprite mailLight;

    public bool isSelected;
    public MailInfoItemVo vo;
    bool isInit;

    protected virtual void init()
    {
        if (isInit)
            return;
        isInit = true;

        Utils.setUiItemWithSameName (this, new string[]{"mailIsOpen","selectedMail" ,"mailTitle", "mailLight"});
        isSelected = false;

        UIEventListener.Get (gameObject).onClick = OnClickSelected;
        UIEventListener.Get (selectedMail.gameObject).onClick = OnClickSelectedMail;
    }

    void OnClickSelectedMail(GameObject go)
    {
        if (vo.isNull)
            return;
        
        isSelected = !isSelected;

        if (isSelected)
            Proxy.mailProxy.mailIdList.Add (vo.mailId);
        else
            Proxy.mailProxy.mailIdList.Remove (vo.mailId);

        Proxy.mailProxy.view.mailPanel.redrawAgain ();
    }

    void OnClickSelected(GameObject go)
    {
        if (vo.isNull)
            return;

        isSelected = !isSelected;

        if (!vo.isRead)
        {
            vo.isRead = true;
            // readMailID is set before sending because MailProxy.onMailRead uses it, not the
            // reply, to find which mail to mark as read.
            Proxy.mailProxy.readMailID = vo.mailId;
            new global::MailReadRqst (vo.mailId).send ();
            Proxy.mailProxy.mailID = vo.mailId;
            Proxy.mailProxy.view.mailPanel.mailContentPanel.show ();       
        }
        else
        {
            Proxy.mailProxy.mailID = vo.mailId;
            // Redraws at once so the highlight moves to this mail; for unread mail the redraw
            // waits for the read reply instead.
            Proxy.mailProxy.view.mailPanel.redrawAgain ();
            Proxy.mailProxy.view.mailPanel.mailContentPanel.show ();

        }
    }

    public override void updateData(object data)
    {
        base.updateData (data);
        init ();
        vo = data as MailInfoItemVo;
        if (vo == null)
        {
            gameObject.SetActive (false);
            return;
        }
        else
        {
            gameObject.SetActive (true);
            gameObject.GetComponent<UIState> ().ChangeToState (vo.isNull ? "hide" : "haveContent");
        }
        mailTitle.text = vo.title;
        mailIsOpen.spriteName = vo.isRead ? "mailIcon_open" : "icon";
        mailIsOpen.MakePixelPerfect ();
        // Tick state is read from the shared id list on every update, so rows keep their ticks
        // across grid refreshes.
        isSelected = Proxy.mailProxy.mailIdList.Contains (vo.mailId) ? true : false;
        selectedMail.spriteName = Proxy.mailProxy.mailIdList.Contains (vo.mailId) ? "selected" : "unselected";
        if (vo.isNull)
        {
            mailLight.gameObject.SetActive (false);
        }
        else
        {
            mailLight.gameObject.SetActive (vo.mailId == Proxy.mailProxy.mailID ? true : false);
        }

    }


}
