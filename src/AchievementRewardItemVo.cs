/// <summary>
/// Holds the description line for the reward popup, in addition to the cup header fields from
/// BaseAchievement2ItemVo.
/// </summary>
public class AchievementRewardItemVo : BaseAchievement2ItemVo {
    public string desc2Title;

    public AchievementRewardItemVo(int id)
        : base(id) {
        desc2Title = getDescTitle(id);
    }

    public string getDescTitle(int id) {
        string desTitle = string.Empty;
        // Follows the same Type rules as Achievement2TipItemVo: Dec, then GoalNum, then a unit.
        // E.g. Type 4 with Dec "X" and GoalNum 3 gives "X3次". Types 7, 8, 10, 14 and 15 give Dec
        // alone, Type 13 gives Dec and the number without a unit, and any unlisted Type gives an
        // empty string.
        switch (BaseData.AchievementBaseMap[id].Type) {
            case 1:
            case 2:
            case 3:
            case 6:
                desTitle = string.Format("{1}{0}场", BaseData.AchievementBaseMap[id].GoalNum, BaseData.AchievementBaseMap[id].Dec);
                break;
            case 4:
                desTitle = string.Format("{1}{0}次", BaseData.AchievementBaseMap[id].GoalNum, BaseData.AchievementBaseMap[id].Dec);
                break;
            case 5:
                desTitle = string.Format("{1}{0}级", BaseData.AchievementBaseMap[id].GoalNum, BaseData.AchievementBaseMap[id].Dec);
                break;
            case 7:
            case 8:
            case 10:
            case 14:
            case 15:
                desTitle = string.Format("{0}", BaseData.AchievementBaseMap[id].Dec);
                break;
            case 12:
                desTitle = string.Format("{1}{0}个", BaseData.AchievementBaseMap[id].GoalNum, BaseData.AchievementBaseMap[id].Dec);
                break;
            case 13:
                desTitle = string.Format("{1}{0}", BaseData.AchievementBaseMap[id].GoalNum, BaseData.AchievementBaseMap[id].Dec);
                break;
            default:
                desTitle = string.Empty;
                break;
        }

        return desTitle;
    }
}
