/// <summary>
/// Snapshots one achievement tier for the tip list from AchievementBaseMap and from the shared
/// progress in Proxy.achievement2TipProxy.goalNum. The constructor copies score, coin amount and
/// coin type, then builds the progress text and the description. getNumTitle also sets numColor and
/// numOutLineColor as a side effect, so it must run before those fields are read.
/// </summary>
public class Achievement2TipItemVo : BaseAchievement2ItemVo {
    public int achievementTitle;
    public int coinTitle;
    public int coinType;
    public string descTitle;
    public string numTitle;
    public string numColor;
    public string numOutLineColor;
    public bool rewardState;

    public Achievement2TipItemVo(int id, bool rewardState) : base(id) {
        achievementTitle = BaseData.AchievementBaseMap[id].Score;
        coinTitle = BaseData.AchievementBaseMap[id].Num;
        coinType = BaseData.AchievementBaseMap[id].MType;
        numTitle = getNumTitle(id);
        descTitle = getDescTitle(id);
        this.rewardState = rewardState;
    }

    public string getNumTitle(int id) {
        int goalNum = BaseData.AchievementBaseMap[id].GoalNum;
        // Progress is capped at the goal: with GoalNum 10, a progress of 13 shows (10/10) and a
        // progress of 4 shows (4/10). One color pair below marks a reached goal and the other an
        // unreached one.
        string str = string.Format("({0}/{1})", Proxy.achievement2TipProxy.goalNum >= goalNum ? goalNum : Proxy.achievement2TipProxy.goalNum, goalNum);
        numColor = Proxy.achievement2TipProxy.goalNum >= goalNum ? "30ff96" : "e13a3a";
        numOutLineColor = Proxy.achievement2TipProxy.goalNum >= goalNum ? "006630" : "4e0000";
        return str;
    }

    public string getDescTitle(int id) {
        string desTitle = string.Empty;
        // The table Type picks the unit appended after Dec and GoalNum, e.g. Type 1 with Dec "X"
        // and GoalNum 50 gives "X50场". Types 7, 8, 10, 14 and 15 show Dec alone, Type 13 adds the
        // number with no unit, and any other Type yields an empty string.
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
