using UnityEngine;

/// <summary>
/// Reward cell that pops in with the TweenScale on its object (from and to set in the prefab). A
/// converted reward first shows the item it was converted from; after the pop-in it turns into the
/// item actually granted and pops in again.
/// </summary>
public class RewardItem : BaseRewardItem
{
    private TweenScale tweenScale;
    private RewardItemVo rewardItemVo;
    /// <summary>
    /// True while the second pop-in, of the granted item, is playing.
    /// </summary>
    private bool isShowAfter;

    protected override void initItem()
    {
        base.initItem();
        tweenScale = GetComponent<TweenScale>();
        EventDelegate.Add(tweenScale.onFinished, onTweenFinished);
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        rewardItemVo = data as RewardItemVo;
        if (rewardItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        isShowAfter = false;
        playScale();
    }

    private void playScale()
    {
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
    }

    private void onTweenFinished()
    {
        if (isShowAfter)
        {
            onShowAfterFinish();
        }
        else
        {
            onScaleFinished();
        }
    }

    /// <summary>
    /// The first pop-in has ended; a converted reward now redraws as the granted item.
    /// </summary>
    protected virtual void onScaleFinished()
    {
        if (!rewardItemVo.showEffect)
        {
            return;
        }
        isShowAfter = true;
        BaseRewardItemVo afterVo = new BaseRewardItemVo(rewardItemVo.commonItem);
        icon.spriteName = afterVo.icon;
        labCount.text = afterVo.labCount;
        if (experience != null)
        {
            experience.gameObject.SetActive(afterVo.exp);
        }
        playScale();
    }

    /// <summary>
    /// The granted item has popped in; the cell is back to its plain state.
    /// </summary>
    protected virtual void onShowAfterFinish()
    {
        isShowAfter = false;
    }
}
