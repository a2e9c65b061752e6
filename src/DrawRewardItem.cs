/*
 * Reward cell in the draw result. It shows the change tip when its item has showEffect. It clears
 * drawProxy.isShowEffect either at once, for an item without an effect, or after its show
 * animation finishes, which lets the result panel be closed.
 */
using UnityEngine;
using protocol;

public class DrawRewardItemVo : RewardItemVo
{
    public DrawRewardItemVo(CommonItem commonItem)
        : base(commonItem)
    {
    }
}

public class DrawRewardItem : RewardItem
{
    private DrawRewardItemVo drawRewardItemVo;

    protected override void onScaleFinished()
    {
        base.onScaleFinished();

        if (drawRewardItemVo.showEffect)
        {
            // Reaches the panel through View.drawView, so this assumes the draw view exists when
            // the scale animation ends.
            View.drawView.drawResultPanel.showChangeTip(true);
        }
    }

    protected override void onShowAfterFinish()
    {
        base.onShowAfterFinish();

        Proxy.drawProxy.isShowEffect = false;
    }

    public override void updateData(object data)
    {
        // base.updateData and init run before the type check, so they see the raw data even when
        // it is not a DrawRewardItemVo.
        base.updateData(data);
        init();

        drawRewardItemVo = data as DrawRewardItemVo;
        if (drawRewardItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        if (!drawRewardItemVo.showEffect)
        {
            Proxy.drawProxy.isShowEffect = false;
        }
    }

}
