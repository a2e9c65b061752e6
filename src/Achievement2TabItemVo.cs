/// <summary>
/// Tab data that keeps its tab and is marked selected if it equals achievement2Proxy.selectedTab
/// when built.
/// </summary>
public class Achievement2TabItemVo : BaseTabItemVo {
	public AchievementTabEnum currentTabEnum;
    public Achievement2TabItemVo(string labName, AchievementTabEnum achievementTabEnum)
        : base(labName, achievementTabEnum == Proxy.achievement2Proxy.selectedTab) {
        currentTabEnum = achievementTabEnum;
    }
}
