/*
 * Client-side store for ranking replies. The list overloads replace or append depending on
 * Proxy.rankProxy.isResetPosition, which every tab click sets to true. The arena list overload
 * also opens the rank info panel once the data is stored.
 */
using protocol;
using System.Collections.Generic;

public class RankVo
{
    public List<CommonArenaRank> commonArenRankList = new List<CommonArenaRank>();
    //单挑最高连杀
    public ArenaSubRankResponse arenaSubRankResponse = new ArenaSubRankResponse();
    public CommonArenaRank myCommonArenaRank = new CommonArenaRank();

    public List<CommonArmyRank> commonArmyRankList = new List<CommonArmyRank>();
    public CommonArmyRank myCommonArmyRank = new CommonArmyRank();

    public void updateRankVo(ArenaSubRankResponse arenaSubRankResponse)
    {
        this.arenaSubRankResponse = arenaSubRankResponse;
    }

    public void updateRankVo(CommonArenaRank myCommonArenaRank)
    {
        this.myCommonArenaRank = myCommonArenaRank;
    }

    public void updateRankVo(ArmyRankListResponse response)
    {
        // Example: a first page of 20 entries arriving with isResetPosition true replaces the
        // list; a later page arriving with the flag false appends 20 more, giving 40.
        if (Proxy.rankProxy.isResetPosition)
        {
            // The list is copied into a new one, so later appends do not alter response.rankList.
            commonArmyRankList = new List<CommonArmyRank>(response.rankList);
        }
        else
        {
            foreach (CommonArmyRank commonArmyRank in response.rankList)
            {
                commonArmyRankList.Add(commonArmyRank);
            }
        }
        myCommonArmyRank = response.myRankInfo;
    }

    public void updateRankVo(List<CommonArenaRank> commonArenaRanks)
    {
        if (Proxy.rankProxy.isResetPosition)
        {
            commonArenRankList = new List<CommonArenaRank>(commonArenaRanks);
        }
        else
        {
            foreach (CommonArenaRank commonArenaRank in commonArenaRanks)
            {
                commonArenRankList.Add(commonArenaRank);
            }
        }
        View.rankView.rankInfoPanel.show();
    }

    public void clear()
    {
        commonArenRankList.Clear();
    }
}
