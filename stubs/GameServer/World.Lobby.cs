// Stand-in game/battle server: the ladder players, the rankings, profiles and the season.
using System;
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public partial class World
    {
        public const string SERVER_NAME = "1服";
        public const int SEASON_ID = 1;
        // Season rewards: award1 for a score and a number of ranked wins, award2 for a tier.
        public const int AWARD1_SCORE = 1100;
        public const int AWARD1_WINS = 10;
        public const int AWARD2_RANK_ID = 3;

        /// <summary>
        /// Twelve ladder players spread over the tiers (the lowest tier then holds more than seven
        /// players, so a new player there sees the list around itself), with free-for-all stats;
        /// Rival has a few battles in its score history.
        /// </summary>
        private void seedLobby()
        {
            int[] scores = { 3300, 3150, 2500, 2000, 1900, 1500, 1400, 1200, 1150, 900, 600, 300 };
            for (int i = 0; i < scores.Length; i++)
            {
                Account ladder = newAccount("ladder" + (i + 1));
                ladder.user.name = "Bomber" + (i + 1).ToString("00");
                ladder.user.level = 20 - i;
                ladder.setRankScore(scores[i]);
                BattleInfoBase info = ladder.battleInfo(BATTLE_TYPE.ONE_VS_ALL);
                info.fightNum = 40 - i * 2;
                info.championNum = info.winNum = 24 - i * 2;
                info.lossNum = info.fightNum - info.winNum;
                ladder.battleInfo(BATTLE_TYPE.ONE_VS_ONE).fightNum = 10 + i;
                ladder.battleInfo(BATTLE_TYPE.ONE_VS_ONE).winNum = 10 - i / 2;
            }
            Account rival = ptid2Account["rival"];
            rival.setRankScore(1250);
            Account buddy = ptid2Account["buddy"];
            rival.recordBattle(900001, BATTLE_TYPE.ONE_VS_ALL, battleRecord(BATTLE_TYPE.ONE_VS_ALL, rival, buddy, BATTLE_RESULT.WIN));
            rival.recordBattle(900002, BATTLE_TYPE.ONE_VS_ONE, battleRecord(BATTLE_TYPE.ONE_VS_ONE, rival, buddy, BATTLE_RESULT.WIN));
            rival.recordBattle(900003, BATTLE_TYPE.ONE_VS_ONE, battleRecord(BATTLE_TYPE.ONE_VS_ONE, rival, buddy, BATTLE_RESULT.LOSE));
        }

        /// <summary>
        /// A finished two-player battle as the battle server reports it, seen by the winner or the
        /// loser (result).
        /// </summary>
        private static BattleRecord battleRecord(BATTLE_TYPE type, Account self, Account other, BATTLE_RESULT result)
        {
            BattleRecord record = new BattleRecord();
            BATTLE_RESULT otherResult = result == BATTLE_RESULT.WIN ? BATTLE_RESULT.LOSE : BATTLE_RESULT.WIN;
            record.battleRecordUserList.Add(recordUser(self, 1, result));
            record.battleRecordUserList.Add(recordUser(other, 2, otherResult));
            IndividualBattleRecord mine = new IndividualBattleRecord();
            mine.battleType = type;
            mine.heroId = self.curHeroId;
            mine.skinId = self.heroes.First(h => h.HeroId == self.curHeroId).SkinId;
            mine.mapId = 1;
            mine.level = self.user.level;
            mine.totalExp = self.user.exp;
            mine.exp = result == BATTLE_RESULT.WIN ? 30 : 15;
            mine.coin = result == BATTLE_RESULT.WIN ? 60 : 30;
            record.individualBattleRecord = mine;
            return record;
        }

        private static BattleRecordUser recordUser(Account account, int tid, BATTLE_RESULT result)
        {
            BattleRecordUser user = new BattleRecordUser();
            user.uid = account.uid;
            user.tid = tid;
            user.name = account.user.name;
            user.headImage = account.user.headImage;
            user.result = result;
            user.teamRank = result == BATTLE_RESULT.WIN ? 1 : 2;
            user.killNum = result == BATTLE_RESULT.WIN ? 3 : 1;
            return user;
        }

        /// <summary>
        /// A ranking: the players ordered by the value (first, highest) and then the second value,
        /// each row numbered from 1. Players whose value pair is (0, 0) are left out when unranked
        /// is false.
        /// </summary>
        public List<CommonArenaRank> ranking(IEnumerable<Account> players, Func<Account, int> value1, Func<Account, int> value2, bool byValue1, bool unranked)
        {
            List<CommonArenaRank> rows = new List<CommonArenaRank>();
            IEnumerable<Account> ordered = players.Where(a => unranked || value1(a) > 0 || value2(a) > 0)
                .OrderByDescending(a => byValue1 ? value1(a) : value2(a)).ThenByDescending(a => byValue1 ? value2(a) : value1(a))
                .ThenBy(a => a.uid);
            foreach (Account account in ordered)
            {
                CommonArenaRank row = new CommonArenaRank();
                row.rank = rows.Count + 1;
                row.uid = account.uid;
                row.name = account.user.name;
                row.level = account.user.level;
                row.nameBox = account.user.headBoxId;
                row.value1 = value1(account);
                row.value2 = value2(account);
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// The ranking a RankList asks for: the season score (MAXSCORE: score and tier id, everyone),
        /// the free-for-all (VSALL: fights and championships) or one mode (FIGHT, the mode in the
        /// sub type: fights and wins); the last two hold only players who fought it.
        /// </summary>
        public List<CommonArenaRank> ranking(RANK_TYPE type, int subType)
        {
            switch (type)
            {
                case RANK_TYPE.MAXSCORE:
                    return ranking(accounts, a => a.arenaUser.MaxRankScore, a => a.arenaUser.MaxRankId, true, true);
                case RANK_TYPE.VSALL:
                    return ranking(accounts, a => a.battleInfo(BATTLE_TYPE.ONE_VS_ALL).fightNum, a => a.battleInfo(BATTLE_TYPE.ONE_VS_ALL).championNum, false, false);
                default:
                    return ranking(accounts, a => a.battleInfo((BATTLE_TYPE)subType).fightNum, a => a.battleInfo((BATTLE_TYPE)subType).winNum, false, false);
            }
        }

        /// <summary>
        /// The players of one ladder step (1 to 7), by score.
        /// </summary>
        public List<CommonArenaRank> tierRanking(int tier)
        {
            return ranking(accounts.Where(a => a.tier() == tier), a => a.arenaUser.MaxRankScore, a => a.arenaUser.MaxRankId, true, true);
        }

        /// <summary>
        /// The guilds by this week's devotion, then by members: value1 members, value2 devotion.
        /// </summary>
        public List<CommonArmyRank> guildRanking()
        {
            List<CommonArmyRank> rows = new List<CommonArmyRank>();
            foreach (Guild guild in guilds.OrderByDescending(g => g.weekDevote()).ThenByDescending(g => g.members.Count).ThenBy(g => g.army.id))
            {
                CommonArmyRank row = new CommonArmyRank();
                row.rank = rows.Count + 1;
                row.name = guild.army.name;
                row.commanderName = guild.members[0].user.name;
                row.commanderUid = guild.members[0].uid;
                row.value1 = guild.members.Count;
                row.value2 = guild.weekDevote();
                row.icon = guild.army.icon;
                row.iconText = guild.army.iconText;
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Rows start..end (from 1, both included) of a list.
        /// </summary>
        public static List<T> page<T>(List<T> rows, int start, int end)
        {
            return rows.Skip(Math.Max(start, 1) - 1).Take(Math.Max(end - Math.Max(start, 1) + 1, 0)).ToList();
        }

        /// <summary>
        /// The season as the player stands in it: tier, score and the next tier's score, ranked
        /// fights and wins (1v1 and 2v2), the two rewards. The season ends with the month (counted as
        /// now() counts); its end is shown in the last week.
        /// </summary>
        public SeasonInfoResponse seasonInfo(Account account)
        {
            SeasonInfoResponse season = new SeasonInfoResponse();
            DateTime today = DateTime.Today;
            DateTime end = new DateTime(today.Year, today.Month, 1).AddMonths(1);
            season.seasonId = SEASON_ID;
            season.seasonEndUnix = (end.Ticks - 621356256000000000L) / 10000000L;
            season.seasonEndIsShow = (end - DateTime.Now).TotalDays <= 7;
            season.curMaxRankId = account.arenaUser.MaxRankId;
            season.curMaxRankScore = account.arenaUser.MaxRankScore;
            Dictionary<int, Dictionary<string, string>> ranks = table("MAxRankBaseVo");
            season.targetMaxRankScore = int.Parse(ranks[ranks.ContainsKey(season.curMaxRankId + 1) ? season.curMaxRankId + 1 : season.curMaxRankId]["Num"]);
            BattleInfoBase one = account.battleInfo(BATTLE_TYPE.ONE_VS_ONE);
            BattleInfoBase two = account.battleInfo(BATTLE_TYPE.TWO_VS_TWO);
            season.seasonFightNum = one.fightNum + two.fightNum;
            season.seasonWinNum = one.winNum + two.winNum;
            season.seasonMaxMultiWinNum = account.maxWinStreak;
            season.award1 = item(ITEM_TYPE.DIAM, 0, 50);
            season.award1CurMaxRankScore = account.arenaUser.MaxRankScore;
            season.award1TargetMaxRankScore = AWARD1_SCORE;
            season.award1CurWinNum = season.seasonWinNum;
            season.award1TargetWinNum = AWARD1_WINS;
            season.award2 = item(ITEM_TYPE.GOLD, 0, 200);
            season.award2TargetMaxRankId = AWARD2_RANK_ID;
            return season;
        }
    }
}
