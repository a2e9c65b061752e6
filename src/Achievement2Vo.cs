/*
 * Stores the achievement lists passed in and derives the views' lists from them. updataAchievement
 * copies the raw list and rebuilds commonAchievementListCopy, one summary per Type, which
 * Achievement2View shows. setAchievementTipList filters the raw list by
 * Proxy.achievement2TipProxy.type into commonAchievement3ListCopy for Achievement2TipView, so that
 * type must be set before the call.
 */
using System.Collections.Generic;
using System.Linq;
using protocol;

public class Achievement2Vo {
    public List<CommonAchievement> commonAchievementList = new List<CommonAchievement>();
    public List<CommonAchievement> commonAchievementListCopy = new List<CommonAchievement>();
    public List<CommonAchievement> commonAchievement3ListCopy = new List<CommonAchievement>();
    public List<CommonAchievementLevel> commonAchievementLevelList = new List<CommonAchievementLevel>();

    public void updataAchievement(List<CommonAchievement> commonAchievementList) {
        this.commonAchievementList = new List<CommonAchievement>(commonAchievementList);
        this.commonAchievementListCopy = new List<CommonAchievement>(getAchievement2List());
    }

    public void updataAchievementLevel(List<CommonAchievementLevel> commonAchievementLevelList) {
        this.commonAchievementLevelList = new List<CommonAchievementLevel>(commonAchievementLevelList);
    }

    public void setAchievementTipList() {
        commonAchievement3ListCopy = new List<CommonAchievement>(getAchievementTip(Proxy.achievement2TipProxy.type));
    }

    public List<CommonAchievement> getAchievementTip(int Type) {
        List<CommonAchievement> tipList = new List<CommonAchievement>();
        // Keeps every entry whose table Type equals Type, in the raw list's order.
        foreach (CommonAchievement item in this.commonAchievementList) {
            if (BaseData.AchievementBaseMap[item.achievementId].Type != Type) {
                continue;
            }
            tipList.Add(item);
        }
        return tipList;
    }

    /// <summary>
    /// Builds one summary entry for each Type 1 to 7 that has tiers. It starts from the first tier of that Type,
    /// then takes the highest id among tiers whose goal is reached, and clears rewardState when any
    /// reached tier is unclaimed.
    /// </summary>
    public List<CommonAchievement> getAchievement2List() {
        List<CommonAchievement> rankList = new List<CommonAchievement>();
        for (int i = 1; i <= 7; i++) {
            CommonAchievement item = new CommonAchievement();
            // A Type with no tiers keeps id -1 and is left out of the list, so the Sort
            // below only looks up keys present in AchievementBaseMap.
            item.achievementId = -1;
            item.goalNum = -1;
            foreach (CommonAchievement items in this.commonAchievementList) {
                if (BaseData.AchievementBaseMap[items.achievementId].Type != i) {
                    continue;
                }
                // An id of 0 or less marks the entry as unset, so the first tier of this Type
                // seeds id, goalNum and rewardState whether or not that tier is reached.
                if ((item.achievementId <= 0)) {
                    item.achievementId = items.achievementId;
                    item.goalNum = items.goalNum;
                    item.rewardState = items.rewardState;
                }

                // Tiers whose own goalNum is below their table GoalNum are skipped. E.g. tiers
                // 101, 102 and 103 with goals 10, 50 and 100, progress 60, and rewardState true,
                // false, false end as id 102 with rewardState false.
                if (BaseData.AchievementBaseMap[items.achievementId].GoalNum > items.goalNum) {
                    continue;
                }
                if (item.rewardState && !items.rewardState) {
                    item.rewardState = false;
                }
                if (item.achievementId < items.achievementId) {
                    item.achievementId = items.achievementId;
                    item.goalNum = items.goalNum;
                }
            }
            if (item.achievementId > 0) {
                rankList.Add(item);
            }
        }
        // A higher table Icon sorts first, because the Icon term is scaled by 4 and outweighs the
        // rewardState term. Among equal Icons, entries with rewardState true come before those
        // with false.
        rankList.Sort((x, y) => -BaseData.AchievementBaseMap[x.achievementId].Icon.CompareTo(BaseData.AchievementBaseMap[y.achievementId].Icon) * 4 - x.rewardState.CompareTo(y.rewardState));
        return rankList;
    }

    public bool isUpgradeItem(int id) {
        int Type = BaseData.AchievementBaseMap[id].Type;

        // Returns false only for the last id of this Type in AchievementBaseMap's enumeration
        // order, and true for every other id.
        return id == BaseData.AchievementBaseMap.LastOrDefault(x => x.Value.Type == Type).Key ? false : true;
    }
}
