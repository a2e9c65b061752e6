/// <summary>
/// Reward popup that, on each show, rebuilds its single item from the tier id in
/// Proxy.achievementRewardTipProxy.rewardId, which Achievement2TipItem sets when its claim button
/// is clicked.
/// </summary>
public class AchievementRewardTipView : UIBaseView {
    public AchievementRewardItem achievementTipItem;
    private bool isInit;

    private void init() {
        if (isInit) {
            return;
        }
        isInit = true;
        Utils.addUIItemComponent(this, new string[] { "achievementTipItem" });
    }

    private void Awake() {
        init();
    }

    public override void show() {
        base.show();
        achievementTipItem.updateData(new AchievementRewardItemVo(Proxy.achievementRewardTipProxy.rewardId));
    }
}
