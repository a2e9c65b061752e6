/*
 * Holds the first achievement screen's server list and the per-rebuild type bookkeeping that
 * AchievementItem reads. Both replies end by calling view.show, which rebuilds the rows from
 * commonAchievementList.
 */
using protocol;
using System.Collections.Generic;

public class AchievementProxy : UIProxy<AchievementView>
{
    public List<int> mType = new List<int>();
    public int type;
    public List<protocol.CommonAchievement> commonAchievementList = new List<protocol.CommonAchievement>();

    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.AchievementList, onAchievementListGet);
        MsgManager.Instance.addEventListener(MSG.AchievementReward, onAchievementRewardGet);
    }

    private void onAchievementRewardGet(GameEventArgs e)
    {
        // Both achievement screens claim through AchievementReward: the one on screen takes the reply.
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
        // AchievementItem flagged the claimed entry before sending the request, so this rebuild
        // hides it.
        Proxy.achievementProxy.view.show();


    }

    private void onAchievementListGet(GameEventArgs e)
    {
        var response = (e.data as Message).response.achievementListResponse;
        // The old list is emptied and the field then points at the reply's list, so the view reads
        // the new entries.
        commonAchievementList.Clear();
        commonAchievementList = response.list;
        Proxy.achievementProxy.view.show();
    }

}
