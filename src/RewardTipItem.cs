/*
 * Reward cell in the reward tip grid. updateData hides the cell for anything but a
 * RewardTipItemVo. When its scale animation finishes, an item marked showEffect makes the view
 * display its change tip.
 */
using UnityEngine;
using protocol;
using System;

public class RewardTipItem : RewardItem
{
    private RewardTipItemVo rewardTipItemVo;


    protected override void onScaleFinished()
    {
        base.onScaleFinished();
        if (rewardTipItemVo.showEffect)
        {
            View.rewardTipView.showChangeTip(true);
        }
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);
        init();
        rewardTipItemVo = data as RewardTipItemVo;
        if (rewardTipItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
    }
}
