// Stand-in game/battle server: the feature screens (achievements, draw, guide, hero screen, shops).
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public static partial class GameHandlers
    {
        // ErrorBaseVo ids of the refusals here.
        private const int ERR_MONEY_SHORT = 301;
        private const int ERR_NOT_REACHED = 302;
        private const int ERR_CLAIMED = 303;

        private static void refuse(Session session, Message msg, int error)
        {
            Response response = new Response();
            response.errcode = error.ToString();
            session.reply(msg, response);
        }

        /// <summary>
        /// The asked player's achievements, claimed levels, level, score within that level and rank.
        /// </summary>
        private static void achievementLevelList(World world, Session session, Message msg)
        {
            Account account = world.accountOfUid(msg.request.achievementLevelListRequest.uid) ?? session.account;
            AchievementLevelListResponse list = new AchievementLevelListResponse();
            list.commonAchievement.AddRange(account.achievementList());
            foreach (int id in account.levelsClaimed.OrderBy(id => id))
            {
                CommonAchievementLevel level = new CommonAchievementLevel();
                level.achievementLevelId = id;
                level.rewardState = 1;
                list.commonAchievementLevel.Add(level);
            }
            int levelScore;
            list.playerLevel = account.achievementLevel(out levelScore);
            list.count = account.achievementScore - levelScore;
            list.rank = world.achievementRank(account);
            Response response = new Response();
            response.achievementLevelListResponse = list;
            session.reply(msg, response);
        }

        /// <summary>
        /// Claims a reached, unclaimed tier: its reward (MType, Num) and its Score.
        /// </summary>
        private static void achievementReward(World world, Session session, Message msg)
        {
            Account account = session.account;
            int id = msg.request.achievementRewardRequest.achievementId;
            Dictionary<string, string> row;
            if (!World.table("AchievementBaseVo").TryGetValue(id, out row) || account.achievementProgress(int.Parse(row["Type"])) < int.Parse(row["GoalNum"]))
            {
                refuse(session, msg, ERR_NOT_REACHED);
                return;
            }
            if (!account.achievementsClaimed.Add(id))
            {
                refuse(session, msg, ERR_CLAIMED);
                return;
            }
            account.achievementScore += int.Parse(row["Score"]);
            Response response = new Response();
            response.achievementRewardResponse = new AchievementRewardResponse();
            response.achievementRewardResponse.commonUpdate = new CommonUpdate();
            account.give(response.achievementRewardResponse.commonUpdate, (ITEM_TYPE)int.Parse(row["MType"]), 0, int.Parse(row["Num"]));
            session.reply(msg, response);
        }

        /// <summary>
        /// Claims an achievement level's Gold and Coin once the player's level reaches its Lv.
        /// </summary>
        private static void achievementLevelAward(World world, Session session, Message msg)
        {
            Account account = session.account;
            int id = msg.request.achievementLevelAwardRequest.achievementlevId;
            int levelScore;
            Dictionary<string, string> row;
            if (!World.table("AchievementLevelBaseVo").TryGetValue(id, out row) || account.achievementLevel(out levelScore) < int.Parse(row["Lv"]))
            {
                refuse(session, msg, ERR_NOT_REACHED);
                return;
            }
            if (!account.levelsClaimed.Add(id))
            {
                refuse(session, msg, ERR_CLAIMED);
                return;
            }
            Response response = new Response();
            response.achievementLevelAwardResponse = new AchievementLevelAwardResponse();
            response.achievementLevelAwardResponse.commonUpdate = new CommonUpdate();
            account.give(response.achievementLevelAwardResponse.commonUpdate, ITEM_TYPE.GOLD, 0, int.Parse(row["Gold"]));
            account.give(response.achievementLevelAwardResponse.commonUpdate, ITEM_TYPE.COIN, 0, int.Parse(row["Coin"]));
            session.reply(msg, response);
        }

        /// <summary>
        /// A draw, one prize or ten, paid in coin as VariableBaseVo 2 and 3 say. A skin already
        /// owned is handed over converted to spar (BeforeItem* name the skin).
        /// </summary>
        private static void luckDraw(World world, Session session, Message msg)
        {
            Account account = session.account;
            bool multi = msg.request.luckDrawRequest.multi;
            Response response = new Response();
            response.luckDrawResponse = new LuckDrawResponse();
            CommonUpdate update = response.luckDrawResponse.commonUpdate = new CommonUpdate();
            if (!account.pay(update, ITEM_TYPE.COIN, int.Parse(World.table("VariableBaseVo")[multi ? 3 : 2]["intValue"])))
            {
                refuse(session, msg, ERR_MONEY_SHORT);
                return;
            }
            for (int i = multi ? 10 : 1; i > 0; i--)
            {
                CommonItem prize = world.drawPrize();
                if (prize.ItemType == ITEM_TYPE.SKIN && account.skins.Any(s => s.SkinId == prize.ItemId && s.IsBuy))
                {
                    CommonItem spar = account.give(update, ITEM_TYPE.SPAR, 0, World.DRAW_SKIN_SPAR);
                    spar.BeforeItemType = prize.ItemType;
                    spar.BeforeItemId = prize.ItemId;
                    spar.BeforeItemNum = prize.ItemNum;
                }
                else
                {
                    account.give(update, prize.ItemType, prize.ItemId, prize.ItemNum);
                }
            }
            session.reply(msg, response);
        }
    }
}
