/// <summary>
/// Cup header data for AchievementBaseMap entry id: icon takes the entry's Type, bg takes its Icon,
/// and cupTitle takes the first four characters of Name, which must be at least that long.
/// </summary>
public class BaseAchievement2ItemVo {
    public int icon;
    public int bg;
    public int achievementId;
    public string cupTitle;

    public BaseAchievement2ItemVo(int id) {
        achievementId = id;
        baseInit(BaseData.AchievementBaseMap[achievementId].Type, BaseData.AchievementBaseMap[achievementId].Icon, BaseData.AchievementBaseMap[achievementId].Name.Substring(0, 4));
    }

    public void baseInit(int icon, int bg, string cupTitle) {
        this.icon = icon;
        this.bg = bg;
        this.cupTitle = cupTitle;
    }
}
