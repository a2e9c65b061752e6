/*
 * Renders one row of the activity reward list. updateData binds a WDActivityRewardItemVo and wires
 * the children once through init. It then shows a claimed or unclaimed sprite or the claim button,
 * depending on takeType, and rebuilds the reward item grid. Clicking the button stores the
 * condition Id on Proxy.weDuanProxy and sends a WeAwardReceiveRqst.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;

/// <summary>
/// 微端活动奖励条目
/// </summary>
public class WDActivityRewardItem : BaseItemRender
{
    public UISprite getSprite;

    public UILabel titleLabel;

    public GameObject btnGet;

    public WDActivityRewardItemVo vo;

    public DataGroup rwardGroup;

    private bool isInit;

    public List<MailRewardItemVo> mailRewarfList = new List<MailRewardItemVo>();

    public WDActivityRewardItem()
    {
    }

    protected virtual void init()
    {
        // This guard makes the child lookup, click binding and grid init run once, although
        // updateData calls init on every refresh.
        if (isInit) return;
        isInit = true;
        Utils.setUiItemWithSameName(this, new string[] { "getSprite", "rwardGroup", "titleLabel", "btnGet" }, "");
        UIEventListener.Get(btnGet).onClick = onAchievementReward;
        rwardGroup.init(mailRewarfList, typeof(MailRewardItem));
    }

    //领取奖励
    private void onAchievementReward(GameObject go)
    {
        // The Id is stored before sending because the response handler finds the condition by
        // selectedSubId to mark it taken.
        Proxy.weDuanProxy.selectedSubId = vo.commonWeAwardCondition.Id;
        new WeAwardReceiveRqst(Proxy.weDuanProxy.selectedSubId).send();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as WDActivityRewardItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        titleLabel.text = switchCondition(vo.commonWeAwardCondition.Lv);
        // Both widgets are hidden first so a reused row drops its previous state; TAKE then shows
        // only the "get" sprite, CAN_TAKE only the button.
        btnGet.SetActive(false);
        getSprite.gameObject.SetActive(false);
        if (vo.commonWeAwardCondition.takeType == EXCLUSIVE_AWARD_TAKE_TYPE.TAKE)
        {
            getSprite.gameObject.SetActive(true);
            getSprite.spriteName = "get";
        }
        else if (vo.commonWeAwardCondition.takeType == EXCLUSIVE_AWARD_TAKE_TYPE.NON_TAKE)
        {
            getSprite.gameObject.SetActive(true);
            getSprite.spriteName = "unget";
        }
        else if (vo.commonWeAwardCondition.takeType == EXCLUSIVE_AWARD_TAKE_TYPE.CAN_TAKE)
        {
            btnGet.SetActive(true);
        }
        redrawMailRewardGrid();
    }

    /// <summary>
    /// 重绘奖励物品
    /// </summary>
    private void redrawMailRewardGrid()
    {
        // The list is cleared and refilled in place, one MailRewardItemVo per common item with its
        // ItemNum, before flushData.
        mailRewarfList.Clear();
        for (int i = 0; i < vo.commonItems.Count; i++)
        {
            mailRewarfList.Add(new MailRewardItemVo(vo.commonItems[i], vo.commonItems[i].ItemNum));
        }
        rwardGroup.flushData();
    }

    public string switchCondition(int lv)
    {
        // The title depends on the condition Type: NONE gives an empty string, and LEVEL gives
        // "LV" plus Lv, so Lv 10 gives "LV10". Any other type falls to switchLabel with the
        // condition Id.
        switch (vo.commonWeAwardCondition.Type)
        {
            case EXCLUSIVE_AWARD_TYPE.EXCLUSIVE_AWARD_NONE:
                return "";
            case EXCLUSIVE_AWARD_TYPE.LEVEL:
                return string.Format("LV{0}", vo.commonWeAwardCondition.Lv);
            default:
                return switchLabel(vo.commonWeAwardCondition.Id);
        }
    }

    public string switchLabel(int id)
    {
        // Only ids 1 and 2 have fixed labels; every other id yields an empty title.
        switch (id)
        {
            case 1:
                return "新手可领";
            case 2:
                return "每日礼包";
            default:
                return "";
        }
    }
}
