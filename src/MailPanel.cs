/*
 * Lists every mail in Model.mailVo as rows in a scrollable grid, with delete-all, delete-selected
 * and claim-selected buttons. Both redraw paths rebuild mailList, which the grid is bound to, and
 * Proxy.mailProxy.allMailList from the model in the same order. Delete-all sends that allMailList,
 * while the other two buttons send the ticked ids in Proxy.mailProxy.mailIdList. MailProxy handles
 * the server replies.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class MailPanel : MonoBehaviour
{
    public UIScrollView mailInfoItems;
    public DataGroup mailInfoGrid;
    public MailContentPanel mailContentPanel;
    public GameObject btnDeleteAll;
    public GameObject btnDeleteSelected;
    public GameObject btnGetSelected;

    public List<MailInfoItemVo> mailList = new List<MailInfoItemVo> ();
    public bool isInit;

    void init()
    {
        if (isInit)
            return;
        isInit = true;
        Utils.setUiItemWithSameName (this, new string[]{ "mailInfoGrid" }, "mailInfoItems");
        Utils.setUiItemWithSameName (this, new string[]{ "mailInfoItems" ,"btnDeleteAll", "btnDeleteSelected", "btnGetSelected"});
        Utils.addUIItemComponent (this, new string[]{ "mailContentPanel" });

        mailInfoGrid.init (mailList, typeof(MailInfoItem));

        UIEventListener.Get (btnDeleteAll).onClick = OnClickDeleteAll;
        UIEventListener.Get (btnDeleteSelected).onClick = OnClickDeleteSelected;
        UIEventListener.Get (btnGetSelected).onClick = OnClickGetSelected;
    }

    void OnClickGetSelected(GameObject go)
    {
        // No request goes out when nothing is ticked.
        if (Proxy.mailProxy.mailIdList.Count == 0)
            return;
        new global::MailRewardRqst (Proxy.mailProxy.mailIdList).send ();
    }

    void OnClickDeleteSelected(GameObject go)
    {
        if (Proxy.mailProxy.mailIdList.Count == 0)
            return;
        new global::MailDelRqst (Proxy.mailProxy.mailIdList).send ();
    }

    void OnClickDeleteAll(GameObject go)
    {
        // Sends every id gathered by the last redraw, whether or not any are ticked.
        new global::MailDelRqst (Proxy.mailProxy.allMailList).send ();
    }

    void Awake()
    {
        init ();
    }

    public void show()
    {
        init ();
        gameObject.SetActive (true);
        redraw ();

    }

    public void hide()
    {
        gameObject.SetActive (false);
    }

    /// <summary>
    /// Rebuilds the rows the same way redraw does but keeps the scroll position, for refreshes
    /// after a click or a read reply.
    /// </summary>
    public void redrawAgain()
    {
        mailList.Clear ();
        Proxy.mailProxy.allMailList.Clear ();
        for (int i = 0; i < Model.mailVo.commonMailList.Count; i++)
        {
            mailList.Add (new MailInfoItemVo (Model.mailVo.commonMailList [i].id, Model.mailVo.commonMailList [i].title, Model.mailVo.commonMailList [i].isRead));
            Proxy.mailProxy.allMailList.Add (Model.mailVo.commonMailList [i].id);
        }
        mailInfoGrid.flushData ();

    }

    public void redraw()
    {
        redrawMailGrid ();
    }

    private void redrawMailGrid()
    {
        mailList.Clear ();
        Proxy.mailProxy.allMailList.Clear ();
        for (int i = 0; i < Model.mailVo.commonMailList.Count; i++)
        {
            mailList.Add (new MailInfoItemVo (Model.mailVo.commonMailList [i].id, Model.mailVo.commonMailList [i].title, Model.mailVo.commonMailList [i].isRead));
            Proxy.mailProxy.allMailList.Add (Model.mailVo.commonMailList [i].id);
        }
        mailInfoGrid.flushData ();
        // Returns the scroll view to its start, which suits a freshly loaded list.
        mailInfoItems.ResetPosition ();

    }
}
