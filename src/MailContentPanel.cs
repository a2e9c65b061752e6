/*
 * Shows the mail whose id is in Proxy.mailProxy.mailID: its title, sender, text and a grid of its
 * rewards, plus a claim button for that one mail. show() must run after mailID is set, because
 * every redraw step looks the mail up again by that id in Model.mailVo.commonMailList. The reward
 * grid is bound once in init() to mailRewarfList, so each redraw refills that same list and then
 * flushes the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using protocol;

public class MailContentPanel : MonoBehaviour
{
    public UILabel titleName;
    public UILabel sendMessageName;
    public UILabel mailContent;
    public UILabel rewardLabel;
    public UIScrollView mailRewardItems;
    public DataGroup mailContentGrid;
    public GameObject btnGetTheReward;

    public List<MailRewardItemVo> mailRewarfList = new List<MailRewardItemVo> ();
    bool isInit;

    void init()
    {
        if (isInit)
            return;
        isInit = true;
        Utils.setUiItemWithSameName (this, new string[]{"mailContentGrid"}, "mailRewardItems");
        Utils.setUiItemWithSameName (this, new string[]{"titleName", "sendMessageName", "mailContent", "mailRewardItems", "btnGetTheReward", "rewardLabel"});
        mailContentGrid.init (mailRewarfList, typeof(MailRewardItem));
        UIEventListener.Get (btnGetTheReward).onClick = OnClickGetSelected;
    }

    void OnClickGetSelected(GameObject go)
    {
        // Claims rewards for the displayed mail only; MailProxy handles the reply by refetching
        // the list and hiding this panel.
        new global::MailRewardRqst (new List<int> (){ Proxy.mailProxy.mailID }).send ();
    }

    void Awake()
    {
        init ();
        // Starts hidden and appears only through show().
        hide ();
    }

    public void show()
    {
        init ();
        gameObject.SetActive (true);
        redraw ();
    }

    private void redraw()
    {
        redrawContent ();
        redrawMailRewardGrid ();
    }

    private void redrawContent()
    {
        titleName.text = Model.mailVo.commonMailList.Find (x => x.id == Proxy.mailProxy.mailID).title;
        sendMessageName.text = Model.mailVo.commonMailList.Find (x => x.id == Proxy.mailProxy.mailID).from;
        mailContent.text = Model.mailVo.commonMailList.Find (x => x.id == Proxy.mailProxy.mailID).content;

        // When a mail has no rewards, both the reward heading and the claim button are hidden.
        if (Model.mailVo.commonMailList.Find (x => x.id == Proxy.mailProxy.mailID).Rewards.Count == 0)
        {
            rewardLabel.gameObject.SetActive (false);
            btnGetTheReward.SetActive (false);
        }
        else
        {
            rewardLabel.gameObject.SetActive (true);
            btnGetTheReward.SetActive (true);
        }
    }

    private void redrawMailRewardGrid()
    {
        // The list is cleared first because the grid holds this same list. Each reward then
        // becomes one MailRewardItemVo, with its ItemNum as the count.
        mailRewarfList.Clear ();
        for (int i = 0; i < Model.mailVo.commonMailList.Find (x => x.id == Proxy.mailProxy.mailID).Rewards.Count; i++)
        {
            mailRewarfList.Add (new MailRewardItemVo (Model.mailVo.commonMailList.Find (x => x.id == Proxy.mailProxy.mailID).Rewards [i],
                Model.mailVo.commonMailList.Find (x => x.id == Proxy.mailProxy.mailID).Rewards [i].ItemNum));
        }
            
        mailContentGrid.flushData ();
        mailRewardItems.ResetPosition ();

    }

    public void hide()
    {
        gameObject.SetActive (false);
    }
}
