/// <summary>
/// Shared reward popup state: the claimed tier id, level, score progress, title and experience.
/// </summary>
public class AchievementRewardTipProxy : UIProxy<AchievementRewardTipView> {
    public int rewardId;
    public int levelId;
    public int score;
    public int scoreVariance;
    public string levelTitle;
    public int expTitle;
}
