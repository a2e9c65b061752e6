/*
 * Renders one achievement cup row in the second achievement screen, adding claimed, reachable and
 * locked markers to Achievement2TipItem. Clicking the row loads its progress, title and
 * achievement type into Proxy.achievement2TipProxy, rebuilds the tip list through
 * Model.achievement2Vo and opens the tip.
 */
using System;
using UnityEngine;
using System.Timers;

public class Achievement2Item : Achievement2TipItem
{
    private Achievement2ItemVo vo;
    public UILabel gettedTitle;
    public UISprite mask;
    public UISprite red;
    public UISprite upgrade;

    protected override void initItem()
    {
        base.initItem();
        Utils.setUiItemWithSameName(this, new[] { "gettedTitle", "mask", "red", "upgrade" }, string.Empty);
        UIEventListener.Get(gameObject).onClick = onCLick;
    }

    private void onCLick(GameObject go)
    {
        Proxy.achievement2TipProxy.goalNum = vo.currentGoalNum;
        Proxy.achievement2TipProxy.titlename = vo.cupTitle;
        Proxy.achievement2TipProxy.type = BaseData.AchievementBaseMap[vo.achievementId].Type;
        Model.achievement2Vo.setAchievementTipList();
        Proxy.achievement2TipProxy.show();
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        vo = data as Achievement2ItemVo;
        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        // Every marker is hidden first, so a reused row keeps no state from its previous data. One
        // branch below then enables its own set: a claimed row shows only gettedTitle, a row at
        // its goal adds red, and a row below its goal adds mask.
        mask.gameObject.SetActive(false);
        red.gameObject.SetActive(false);
        gettedTitle.gameObject.SetActive(false);
        coinTitle.gameObject.SetActive(false);
        achievementTitle.gameObject.SetActive(false);
        upgrade.gameObject.SetActive(false);


        if (vo.rewardState)
        {
            gettedTitle.gameObject.SetActive(true);
        }
        else if (vo.currentGoalNum >= vo.GoalNum)
        {
            coinTitle.gameObject.SetActive(true);
            achievementTitle.gameObject.SetActive(true);
            red.gameObject.SetActive(true);
        }
        else if (vo.currentGoalNum < vo.GoalNum)
        {
            coinTitle.gameObject.SetActive(true);
            achievementTitle.gameObject.SetActive(true);
            mask.gameObject.SetActive(true);
        }
    }
}
