/// <summary>
/// Tip-row data plus the current progress (the goalNum argument), the target GoalNum from
/// AchievementBaseMap, and Model.achievement2Vo's upgrade flag for the id.
/// </summary>
public class Achievement2ItemVo : Achievement2TipItemVo
{
    public int currentGoalNum;
    public int GoalNum;
    public bool upgrade;

    public Achievement2ItemVo(int id, bool rewardState,int goalNum)
        : base(id, rewardState)
    {
        this.rewardState = rewardState;
        currentGoalNum = goalNum;
        GoalNum = BaseData.AchievementBaseMap[id].GoalNum;
        upgrade = Model.achievement2Vo.isUpgradeItem(id);
    }
}
