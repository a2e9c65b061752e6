/*
 * Keeps the state behind the second achievement screen and reacts to three server replies. The
 * level list reply refreshes Model.achievement2Vo and the player's level, count and rank. It also
 * derives two keys in AchievementLevelBaseMap: achievementPlayerLevelId, the level being worked
 * toward, and achievementLevelId, the next level reward to claim. A level award reply marks that
 * level claimed and moves achievementLevelId on. An achievement reward reply marks the achievement
 * claimed and fills the reward tip with the gained score and the level it reaches. Views redraw
 * from these fields, so the fields must be set before redraw is called.
 */
using System;
using UnityEngine;
using System.Linq;
using protocol;

public class Achievement2Proxy : UIProxy<Achievement2View>
{
    public AchievementTabEnum selectedTab;
    /// <summary>
    /// Key of the next level reward to claim; it stays 1 until some level entry has rewardState 1.
    /// </summary>
    public int achievementLevelId = 1;
    public int achievementPlayerLevelId = 1;
    public int PlayerLevel;
    public int Rank;
    public int count;
    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.AchievementLevelList, onAchievementLevelListGet);
        MsgManager.Instance.addEventListener(MSG.AchievementLevelAward, onAchievementLevelAward);
        MsgManager.Instance.addEventListener(MSG.AchievementReward, onAchievementRewardGet);
    }

    private void onAchievementLevelAward(GameEventArgs e)
    {
        var response = (e.data as Message).response.achievementLevelAwardResponse;

        Model.userVo.update(response.commonUpdate);

        if (response.commonUpdate != null && response.commonUpdate.addItemList != null && response.commonUpdate.addItemList.Count > 0)
        {
            Proxy.rewardTipProxy.updateReward(response.commonUpdate);
            Proxy.rewardTipProxy.show();

            // Everything from here on, including marking the level claimed and the redraw, runs
            // only when the reply added items. An existing entry for the level is flagged;
            // otherwise one is added, so setTheAchievementLevelIdValue then steps past it.
            if (Model.achievement2Vo.commonAchievementLevelList.Find(x => x.achievementLevelId == achievementLevelId )!= null )
            {
                Model.achievement2Vo.commonAchievementLevelList.Find(x => x.achievementLevelId == achievementLevelId).rewardState = 1;
           }
            else
            {
                var proto = new protocol.CommonAchievementLevel();
                proto.achievementLevelId = achievementLevelId;
                proto.rewardState = 1;
                Model.achievement2Vo.commonAchievementLevelList.Add(proto);
            }
            setTheAchievementLevelIdValue();
           View.achievement2View.infoPanel.redraw();
        }
    }

    private void onAchievementRewardGet(GameEventArgs e)
    {
        if (currentOpeningModule != this)
        {
            return;
        }
        var response = (e.data as Message).response.achievementRewardResponse;

        Model.userVo.update(response.commonUpdate);

        if (response.commonUpdate != null && response.commonUpdate.addItemList != null && response.commonUpdate.addItemList.Count > 0)
        {
            Proxy.rewardTipProxy.updateReward(response.commonUpdate);
            Proxy.rewardTipProxy.show();
        }
        // rewardId on the reward tip names the achievement just claimed, and its entry is flagged
        // before the model rebuilds from the list.
        Model.achievement2Vo.commonAchievementList.Find(x => x.achievementId == Proxy.achievementRewardTipProxy.rewardId).rewardState = true;
        Model.achievement2Vo.updataAchievement(Model.achievement2Vo.commonAchievementList);
        Proxy.achievementRewardTipProxy.levelTitle = Rank <= 0 ? "未上榜" : Rank.ToString();
        // score must be set before findTheLevelId runs, because that method compares level Scores
        // against it.
        Proxy.achievementRewardTipProxy.score = count + BaseData.AchievementBaseMap[Proxy.achievementRewardTipProxy.rewardId].Score;
        Proxy.achievementRewardTipProxy.expTitle = BaseData.AchievementBaseMap[Proxy.achievementRewardTipProxy.rewardId].Score;
        Proxy.achievementRewardTipProxy.levelId = findTheLevelId();
        Proxy.achievement2TipProxy.hide();
        Proxy.achievementRewardTipProxy.show();
    }

    /// <summary>
    /// Walks level entries from achievementPlayerLevelId up to Count - 1 and returns the first
    /// whose Score exceeds the tip score plus the current band start. It stores in scoreVariance
    /// how far the preceding entry's Score lies past that start. Example: Scores are 100, 250 and
    /// 450 at ids 1 to 3, achievementPlayerLevelId is 2 and the tip score is 180. The target is
    /// 280, so id 3 is returned and scoreVariance is 250 - 100 = 150. With no match it returns
    /// Count - 1.
    /// </summary>
    private int findTheLevelId()
    {
        var score = 0;
        var startScore = Proxy.achievement2Proxy.achievementPlayerLevelId - 1 <= 0 ? 0 : BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementPlayerLevelId - 1].Score;
        for (var i = achievementPlayerLevelId; i < BaseData.AchievementLevelBaseMap.Count; i++)
        {
            score = BaseData.AchievementLevelBaseMap[i].Score;
            if (score > Proxy.achievementRewardTipProxy.score + startScore)
            {
                var startScore1 = Proxy.achievement2Proxy.achievementPlayerLevelId - 1 <= 0 ? 0 : BaseData.AchievementLevelBaseMap[Proxy.achievement2Proxy.achievementPlayerLevelId - 1].Score;
                var startScore2 = i-1 <= 0 ? 0 : BaseData.AchievementLevelBaseMap[i-1].Score;
                Proxy.achievementRewardTipProxy.scoreVariance = startScore2 - startScore1;
              return i;
            }
        }

        return BaseData.AchievementLevelBaseMap.Count - 1;
    }

    private void onAchievementLevelListGet(GameEventArgs e)
    {
        var response = (e.data as Message).response.achievementLevelListResponse;
        Model.achievement2Vo.updataAchievement(response.commonAchievement);
        Model.achievement2Vo.updataAchievementLevel(response.commonAchievementLevel);
        PlayerLevel = response.playerLevel;
        count = response.count;
        Rank = response.rank;
  
        if (PlayerLevel != 0)
        {
            // Uses the entry after the one whose Lv equals PlayerLevel, and First throws if no
            // entry has that Lv. A PlayerLevel of 0 leaves the previous value in place.
            achievementPlayerLevelId = BaseData.AchievementLevelBaseMap.First(x => x.Value.Lv == PlayerLevel).Key + 1;
        }
        
        // Caps the target level at entry 14.
        if (achievementPlayerLevelId >= 14)
        {
            achievementPlayerLevelId = 14;
        }


        // achievementLevelId is recomputed only when at least one level reward is already claimed;
        // otherwise it keeps its current value.
        if (Model.achievement2Vo.commonAchievementLevelList.Find(x => x.rewardState == 1) != null)
        {
            Model.achievement2Vo.commonAchievementLevelList.Sort((x, y) => x.achievementLevelId.CompareTo(y.achievementLevelId));
            setTheAchievementLevelIdValue();
        }


        if (currentOpeningModule == Proxy.achievement2Proxy)
        {
            View.achievement2View.redraw();
            View.achievement2View.infoPanel.redraw();
        }
    }

    /// <summary>
    /// Picks the lowest id from 1 to Count that has no entry in the level list, whatever its
    /// rewardState: entries 1, 2 and 4 give 3. If every id has an entry the previous value stays,
    /// and it is then capped at Count.
    /// </summary>
    private void setTheAchievementLevelIdValue()
    {
        for (var i = 1; i <= BaseData.AchievementLevelBaseMap.Count; i++)
        {
            if (Model.achievement2Vo.commonAchievementLevelList.Find(x => x.achievementLevelId == i) == null)
            {

                achievementLevelId = i;
              break;
            }
        }

        if (achievementLevelId >= BaseData.AchievementLevelBaseMap.Count)
        {
            achievementLevelId = BaseData.AchievementLevelBaseMap.Count;
        }
    }
}
