/*
 * RewardItemVo built from a CommonItem, typed so RewardTipItem accepts it.
 */
using protocol;
using UnityEngine;

public class RewardTipItemVo : RewardItemVo
{
    public RewardTipItemVo(CommonItem commonItem) : base(commonItem)
    {

    }
}
