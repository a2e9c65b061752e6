// Stand-in game/battle server: a player's mails, battle stats and history, head images and season.
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public partial class Account
    {
        private static int lastMailId;
        // The mailbox, the newest first; every player starts with the welcome mails.
        public readonly List<CommonMail> mails = welcomeMails();
        // Per mode: fights, wins, losses, draws, championships.
        public readonly Dictionary<BATTLE_TYPE, BattleInfoBase> battleInfos = new Dictionary<BATTLE_TYPE, BattleInfoBase>();
        // The score history, the latest first, and each battle's full record by battleId.
        public readonly List<CommonBattleRecord> battleRecords = new List<CommonBattleRecord>();
        public readonly Dictionary<long, BattleRecord> battleDetails = new Dictionary<long, BattleRecord>();
        // The longest run of ranked wins this season.
        public int maxWinStreak;

        private static List<CommonMail> welcomeMails()
        {
            return new List<CommonMail>
            {
                mail("欢迎来到游戏", "系统", "送上一份见面礼，祝你玩得开心！",
                    World.item(ITEM_TYPE.COIN, 0, 500), World.item(ITEM_TYPE.DIAM, 0, 50), World.item(ITEM_TYPE.SPAR, 0, 200)),
                mail("每日登录奖励", "系统", "今天也来了，这是你的金币。", World.item(ITEM_TYPE.GOLD, 0, 100)),
                mail("新赛季开启", "系统", "排位赛新赛季已经开始，快去冲击更高段位吧。"),
            };
        }

        public static CommonMail mail(string title, string from, string content, params CommonItem[] rewards)
        {
            CommonMail mail = new CommonMail();
            mail.id = ++lastMailId;
            mail.title = title;
            mail.from = from;
            mail.content = content;
            mail.Rewards.AddRange(rewards);
            return mail;
        }

        /// <summary>
        /// Gives the rewards of the listed mails that still hold any, into one update; a mail given
        /// out keeps no rewards and counts as read.
        /// </summary>
        public CommonUpdate takeMailRewards(IEnumerable<int> ids)
        {
            List<CommonItem> rewards = new List<CommonItem>();
            foreach (CommonMail mail in mails.Where(m => ids.Contains(m.id)))
            {
                rewards.AddRange(mail.Rewards);
                mail.Rewards.Clear();
                mail.isRead = true;
            }
            return give(rewards);
        }

        public BattleInfoBase battleInfo(BATTLE_TYPE type)
        {
            BattleInfoBase info;
            if (!battleInfos.TryGetValue(type, out info))
            {
                info = new BattleInfoBase();
                info.battleType = type;
                battleInfos.Add(type, info);
            }
            return info;
        }

        /// <summary>
        /// Counts a finished battle into the mode's stats and the score history (its record kept
        /// for the replay); a ranked win extends the win streak.
        /// </summary>
        public void recordBattle(long battleId, BATTLE_TYPE type, BattleRecord record)
        {
            BattleRecordUser me = record.battleRecordUserList.First(u => u.uid == uid);
            BattleInfoBase info = battleInfo(type);
            info.fightNum++;
            switch (me.result)
            {
                case BATTLE_RESULT.WIN: info.winNum++; break;
                case BATTLE_RESULT.DRAW: info.drawNum++; break;
                default: info.lossNum++; break;
            }
            if (me.teamRank == 1)
            {
                info.championNum++;
            }
            CommonBattleRecord row = new CommonBattleRecord();
            row.id = battleRecords.Count + 1;
            row.battleId = battleId;
            row.battlEndTime = World.now();
            row.battleType = type;
            row.killNum = me.killNum;
            row.prisonerNum = me.prisonerNum;
            row.teamRank = me.teamRank;
            row.battleResult = me.result;
            battleRecords.Insert(0, row);
            battleDetails[battleId] = record;
            if (type == BATTLE_TYPE.ONE_VS_ONE || type == BATTLE_TYPE.TWO_VS_TWO)
            {
                int streak = battleRecords.TakeWhile(r => (r.battleType == BATTLE_TYPE.ONE_VS_ONE || r.battleType == BATTLE_TYPE.TWO_VS_TWO)
                    && r.battleResult == BATTLE_RESULT.WIN).Count();
                maxWinStreak = System.Math.Max(maxWinStreak, streak);
            }
        }

        /// <summary>
        /// Sets the season score; the tier (MaxRankId) is the highest MAxRankBaseVo row whose Num
        /// the score reaches.
        /// </summary>
        public void setRankScore(int score)
        {
            arenaUser.MaxRankScore = score;
            arenaUser.MaxRankId = World.table("MAxRankBaseVo").Where(r => int.Parse(r.Value["Num"]) <= score).Max(r => r.Key);
        }

        /// <summary>
        /// The ladder step (1 to 7) of the player's tier.
        /// </summary>
        public int tier()
        {
            return World.cell("MAxRankBaseVo", arenaUser.MaxRankId, "Type");
        }
    }
}
