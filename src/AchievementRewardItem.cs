/*
 * Fills the reward popup. It shows the claimed tier's description from its vo, and the level
 * progress, level number, title and experience gain read from AchievementRewardTipProxy fields.
 * Its button hides that popup.
 */
using UnityEngine;

public class AchievementRewardItem : BaseAchievement2Item {
    public UILabel desc2Title;
    public UILabel cupLevel;
    public UILabel levelTitle;
    public UILabel numTitle;
    public UILabel expTitle;
    public UISprite progressBar;
    public UISprite progress2Bar;
    public GameObject btnGet;
    private AchievementRewardItemVo vo;

    protected override void initItem() {
        base.initItem();
        Utils.setUiItemWithSameName(this, new string[] { "desc2Title", "btnGet", "cupLevel", "levelTitle", "expTitle" });
        Utils.setUiItemWithSameName(this, new string[] { "progressBar" }, "progress");
        Utils.setUiItemWithSameName(this, new string[] { "progress2Bar", "numTitle" }, "progress2");

        UIEventListener.Get(btnGet).onClick = onClick;
    }

    private void onClick(GameObject go) {
        Proxy.achievementRewardTipProxy.hide();
    }

    public override void updateData(object data) {
        base.updateData(data);
        init();
        vo = data as AchievementRewardItemVo;
        if (vo == null) {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
        // beforeScore is the Score of the previous level, or 0 when levelId is 1 or less.
        // achievementScore is the score span of the current level.
        int beforeScore = (Proxy.achievementRewardTipProxy.levelId - 1) <= 0 ? 0 : BaseData.AchievementLevelBaseMap[Proxy.achievementRewardTipProxy.levelId - 1].Score;
        var achievementScore = (float)BaseData.AchievementLevelBaseMap[Proxy.achievementRewardTipProxy.levelId].Score - beforeScore;
        desc2Title.text = vo.desc2Title;
        // Progress within the level is score minus scoreVariance over that span. E.g. level scores
        // 100 and 250, with score 180 and scoreVariance 30, give 150/150 and a full bar.
        progress2Bar.fillAmount = (float)(Proxy.achievementRewardTipProxy.score - Proxy.achievementRewardTipProxy.scoreVariance) / achievementScore;
        numTitle.text = string.Format("({0}/{1})", Proxy.achievementRewardTipProxy.score - Proxy.achievementRewardTipProxy.scoreVariance, achievementScore);
        // Shows the previous level's Lv, or 0 when there is none.
        cupLevel.text = (Proxy.achievementRewardTipProxy.levelId - 1) <= 0 ? 0.ToString() : BaseData.AchievementLevelBaseMap[Proxy.achievementRewardTipProxy.levelId - 1].Lv.ToString();
        levelTitle.text = Proxy.achievementRewardTipProxy.levelTitle;
        expTitle.text = string.Format("+{0}", Proxy.achievementRewardTipProxy.expTitle);
    }
}
