// Stand-in game/battle server: the end of a battle on the game server.
using System;
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public partial class World
    {
        /// <summary>
        /// A player's BattleFinish, handed on by the battle server: rewards the player by its own
        /// record (place and level: FightRewardBaseVo; the day's first battle adds its extra; coins
        /// up to the week's VIP limit; exp raises the level by ExpBaseVo), records the battle in the
        /// player's stats and history, and pushes BattleEnd.
        /// </summary>
        public void battleEnd(Battle battle, string uid, List<BattleRecordUser> records)
        {
            long battleId = battle.battleId;
            Account account = accountOfUid(uid);
            BattleRecordUser record = records.FirstOrDefault(r => r.uid == uid);
            if (account == null || record == null)
            {
                return;
            }
            long day = now() / 86400;
            Dictionary<string, string> reward = table("FightRewardBaseVo").Values
                .Where(r => int.Parse(r["Lv"]) <= account.user.level && int.Parse(r["Rank"]) <= Math.Max(record.teamRank, 1))
                .OrderBy(r => int.Parse(r["Lv"])).ThenBy(r => int.Parse(r["Rank"])).Last();
            BattleEndResponse end = new BattleEndResponse();
            end.battleId = battleId;
            end.show = true;
            end.addExp = int.Parse(reward["Exp"]);
            end.addCoin = int.Parse(reward["Silver"]);
            if (account.lastBattleDay != day)
            {
                account.lastBattleDay = day;
                end.firstExp = int.Parse(reward["FirExp"]);
                end.firstCoin = int.Parse(reward["FirSilver"]);
            }
            if (account.coinWeek != day / 7)
            {
                account.coinWeek = day / 7;
                account.weekCoin = 0;
            }
            int coin = Math.Max(0, Math.Min(end.addCoin + end.firstCoin, cell("VIPFelfareBaseVo", account.user.vipLevel, "CoinNum") - account.weekCoin));
            account.weekCoin += coin;
            end.weekCoin = account.weekCoin;
            end.commonUpdate = new CommonUpdate();
            account.give(end.commonUpdate, ITEM_TYPE.COIN, 0, coin);
            account.user.exp += end.addExp + end.firstExp;
            Dictionary<int, Dictionary<string, string>> levels = table("ExpBaseVo");
            while (levels.ContainsKey(account.user.level) && account.user.exp >= int.Parse(levels[account.user.level]["Exp"]))
            {
                account.user.exp -= int.Parse(levels[account.user.level]["Exp"]);
                account.user.level++;
            }
            end.commonUpdate.commonUserLevel = new CommonUserLevel();
            end.commonUpdate.commonUserLevel.level = account.user.level;
            end.commonUpdate.commonUserLevel.exp = account.user.exp;
            BattleRecord played = new BattleRecord();
            played.battleRecordUserList.AddRange(records);
            IndividualBattleRecord mine = new IndividualBattleRecord();
            mine.battleType = battle.battleType;
            mine.mapId = battle.mapId;
            mine.heroId = account.curHeroId;
            mine.skinId = account.heroes.First(h => h.HeroId == account.curHeroId).SkinId;
            mine.level = account.user.level;
            mine.totalExp = account.user.exp;
            mine.exp = end.addExp + end.firstExp;
            mine.coin = coin;
            mine.weekTotalCoin = account.weekCoin;
            mine.weekLimitCoin = cell("VIPFelfareBaseVo", account.user.vipLevel, "CoinNum");
            played.individualBattleRecord = mine;
            account.recordBattle(battleId, battle.battleType, played);
            Console.WriteLine("game: {0} ended battle {1} ({2}, place {3}): +{4} exp, +{5} coin", uid, battleId, record.result, record.teamRank, end.addExp + end.firstExp, coin);
            if (account.session != null)
            {
                Response response = new Response();
                response.battleEndResponse = end;
                account.session.push(MSG.BattleEnd, response);
            }
            // The daily tasks' battles by mode, and the achievement types the battle meets (1 mixed,
            // 2 duel, 3 team duel, 4 rivals defeated, 6 win, 7 first in a mixed battle).
            account.battles[(int)battle.battleType] = account.battles.GetValueOrDefault((int)battle.battleType) + 1;
            addAchievementProgress(account, 1, battle.battleType == BATTLE_TYPE.ONE_VS_ALL ? 1 : 0);
            addAchievementProgress(account, 2, battle.battleType == BATTLE_TYPE.ONE_VS_ONE ? 1 : 0);
            addAchievementProgress(account, 3, battle.battleType == BATTLE_TYPE.TWO_VS_TWO ? 1 : 0);
            addAchievementProgress(account, 4, record.killNum);
            addAchievementProgress(account, 6, record.result == BATTLE_RESULT.WIN ? 1 : 0);
            addAchievementProgress(account, 7, battle.battleType == BATTLE_TYPE.ONE_VS_ALL && record.teamRank == 1 ? 1 : 0);
            if (GameHandlers.setNotices(this, account))
            {
                pushNotice(account);
            }
        }
    }
}
