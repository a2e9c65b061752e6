/*
 * Collects the items shown by the reward tip and the callback to run when it closes. updateReward
 * rebuilds rewardCommonItems from a batch. It drops negative amounts, hidden types, and heroes
 * whose base skin is also in the batch, then merges repeats of the same type and id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using protocol;

public class RewardTipProxy : UIProxy<RewardTipView>
{
    public EventDelegate.Callback callback;
    public List<CommonItem> rewardCommonItems = new List<CommonItem>();
    public List<ITEM_TYPE> notShowTypes = new List<ITEM_TYPE> { ITEM_TYPE.MAX_RANK_SCORE };
    public void show(EventDelegate.Callback callback)
    {
        this.callback = callback;
        show();
    }

    public void reset()
    {
        rewardCommonItems.Clear();
    }

    public void updateReward(CommonUpdate commonUpdate)
    {
        if (commonUpdate != null)
        {
            updateReward(commonUpdate.addItemList);
        }
    }

    public void updateReward(List<CommonItem> commonItems)
    {
        rewardCommonItems.Clear();
        if (commonItems != null)
        {
            for (int i = 0; i < commonItems.Count; i++)
            {
                CommonItem commonItem = commonItems[i];
                // Negative counts are skipped; a count of zero still passes through.
                if (commonItem.ItemNum < 0)
                {
                    continue;
                }
                if (notShowTypes.Contains(commonItem.ItemType))
                {
                    continue;
                }
                if (commonItem.ItemType == ITEM_TYPE.HERO)
                {               
                    // A hero is skipped when the same batch also holds the skin item with its base
                    // skin id.
                    int baseSkinId = Model.userVo.getBaseSkinId(commonItem.ItemId);
                    var commonItemById = commonItems.Find(a => a.ItemType == ITEM_TYPE.SKIN && a.ItemId == baseSkinId);

                    if (commonItemById != null)
                    {
                        continue;
                    }
                }
                var rewardCommonItem = rewardCommonItems.Find(a => a.ItemType == commonItem.ItemType && a.ItemId == commonItem.ItemId);
                // Entries with a BeforeItemType other than NONE are always added separately.
                // Others sum into the first entry of the same type and id, so amounts 100 and 50
                // become one entry of 150 written into that first CommonItem object.
                if (rewardCommonItem == null || commonItem.BeforeItemType != ITEM_TYPE.NONE)
                {
                    rewardCommonItems.Add(commonItem);
                }
                else
                {
                    rewardCommonItem.ItemNum += commonItem.ItemNum;
                }
            }
        }
    }
}
