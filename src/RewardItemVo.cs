/*
 * Reward data that can show an item's before state and flag whether it differed.
 */
using protocol;

public class RewardItemVo : BaseRewardItemVo
{
    public bool showEffect;
    public CommonItem commonItem;

    public RewardItemVo(CommonItem commonItem)
    {
        this.commonItem = commonItem;
        showEffect = false;
        init(commonItem);
        // The before values overwrite those from init(commonItem); showEffect is true only when
        // the type or id differs, so a count-only change leaves it false.
        if (commonItem.BeforeItemType != ITEM_TYPE.NONE)
        {
            init(commonItem.BeforeItemType, commonItem.BeforeItemId, commonItem.BeforeItemNum);
            showEffect = commonItem.ItemType != commonItem.BeforeItemType || commonItem.ItemId != commonItem.BeforeItemId;
        }
    }
}
