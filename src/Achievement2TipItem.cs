/*
 * Renders one tier in the achievement tip list. Below the cup header it shows score, coin reward,
 * description and progress, and it picks which of the claim button, the not-reached label and the
 * claimed mark to show. The claim button compares the shared Proxy.achievement2TipProxy.goalNum
 * with the tier's table GoalNum, not a per-item count. Clicking it stores the tier id for
 * AchievementRewardTipView, then sends the reward request and the level-list request.
 */
using UnityEngine;

public class Achievement2TipItem : BaseAchievement2Item {
    public UILabel achievementTitle;
    public UILabel coinTitle;
    public UILabel descTitle;
    public UILabel numTitle;
    public UILabel unget;
    public UISprite getted;
    public GameObject btnGet;
    private bool isInit;
    private Achievement2TipItemVo vo;

    protected override void initItem() {
        base.initItem();
        if (isInit) {
            return;
        }
        isInit = true;
        // This runs once, guarded by the base init() and by this class's own isInit flag, and
        // binds the child widgets by name.
        Utils.setUiItemWithSameName(this, new string[] { "achievementTitle", "coinTitle", "descTitle", "numTitle", "btnGet", "unget", "getted" });
        if (btnGet != null) {
            UIEventListener.Get(btnGet).onClick = onClickGet;
        }
    }

    private void onClickGet(GameObject go) {
        Proxy.achievementRewardTipProxy.rewardId = vo.achievementId;
        new AchievementRewardRqst(vo.achievementId).send();
        new AchievementLevelListRqst(Model.userVo.uid).send();
    }

    public override void updateData(object data) {
        base.updateData(data);
        init();
        vo = data as Achievement2TipItemVo;
        if (vo == null) {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
        achievementTitle.text = string.Format("成就积分:{0}", vo.achievementTitle);
        coinTitle.text = string.Format("{1}:{0}", vo.coinTitle, vo.coinType == 1 ? "银币" : "金币");
        if (descTitle != null) {
            descTitle.text = vo.descTitle;
        }
        if (numTitle != null) {
            numTitle.text = vo.numTitle;
            numTitle.color = Utils.hexToColor(vo.numColor);
            numTitle.effectColor = Utils.hexToColor(vo.numOutLineColor);
        }
        if (btnGet != null) {
            btnGet.SetActive(false);
            // When all three widgets are bound, exactly one of them is visible: btnGet if the tier
            // is unclaimed and reached, unget if it is unclaimed and not reached, and getted if it
            // is claimed.
            if ((!vo.rewardState) && Proxy.achievement2TipProxy.goalNum >= BaseData.AchievementBaseMap[vo.achievementId].GoalNum) {
                btnGet.SetActive(true);
            }
        }
        if (unget != null) {
            unget.gameObject.SetActive(false);
            if ((!vo.rewardState) && Proxy.achievement2TipProxy.goalNum < BaseData.AchievementBaseMap[vo.achievementId].GoalNum) {
                unget.gameObject.SetActive(true);
            }
        }
        if (getted != null) {
            getted.gameObject.SetActive(false);
            if (vo.rewardState) {
                getted.gameObject.SetActive(true);
            }
        }

    }
}
