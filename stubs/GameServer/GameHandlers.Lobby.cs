// Stand-in game/battle server: mail, rankings, profiles, head images and frames, the season.
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public static partial class GameHandlers
    {
        private static void mailList(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.mailListResponse = new MailListResponse();
            response.mailListResponse.list.AddRange(session.account.mails);
            session.reply(msg, response);
        }

        private static void mailRead(World world, Session session, Message msg)
        {
            CommonMail mail = session.account.mails.FirstOrDefault(m => m.id == msg.request.mailReadRequest.mailId);
            if (mail == null)
            {
                refuse(session, msg, 706);
                return;
            }
            mail.isRead = true;
            session.reply(msg, new Response());
        }

        private static void mailReward(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.mailRewardResponse = new MailRewardResponse();
            response.mailRewardResponse.commonUpdate = session.account.takeMailRewards(msg.request.mailRewardRequest.mailIdList);
            session.reply(msg, response);
        }

        /// <summary>
        /// Deleting a mail gives out the rewards it still holds.
        /// </summary>
        private static void mailDel(World world, Session session, Message msg)
        {
            List<int> ids = msg.request.mailDelRequest.mailIdList;
            Response response = new Response();
            response.mailDelResponse = new MailDelResponse();
            response.mailDelResponse.commonUpdate = session.account.takeMailRewards(ids);
            session.account.mails.RemoveAll(m => ids.Contains(m.id));
            session.reply(msg, response);
        }

        private static void rankList(World world, Session session, Message msg)
        {
            RankListRequest request = msg.request.rankListRequest;
            List<CommonArenaRank> rows = world.ranking(request.rankType, request.rankSubType);
            Response response = new Response();
            response.rankListResponse = new RankListResponse();
            response.rankListResponse.rankList.AddRange(World.page(rows, request.startRank, request.endRank));
            response.rankListResponse.myRankInfo = rows.FirstOrDefault(r => r.uid == session.account.uid);
            session.reply(msg, response);
        }

        /// <summary>
        /// The player's own standing on the season ladder: its place within its tier.
        /// </summary>
        private static void arenaSubRank(World world, Session session, Message msg)
        {
            Account account = session.account;
            Response response = new Response();
            response.arenaSubRankResponse = new ArenaSubRankResponse();
            response.arenaSubRankResponse.rank = world.tierRanking(account.tier()).First(r => r.uid == account.uid).rank;
            response.arenaSubRankResponse.score = account.arenaUser.MaxRankScore;
            response.arenaSubRankResponse.rankId = account.arenaUser.MaxRankId;
            session.reply(msg, response);
        }

        /// <summary>
        /// One tier's players (the sub type is the ladder step). Around the player (isShowMyNear),
        /// the list is the tier's top three and then the rows from three above the player on.
        /// </summary>
        private static void arenaSubRankList(World world, Session session, Message msg)
        {
            ArenaSubRankListRequest request = msg.request.arenaSubRankListRequest;
            List<CommonArenaRank> rows = world.tierRanking(request.subType);
            CommonArenaRank mine = rows.FirstOrDefault(r => r.uid == session.account.uid);
            if (request.isShowMyNear && mine != null)
            {
                rows = rows.Take(3).Concat(rows.Skip(System.Math.Max(3, mine.rank - 4))).ToList();
            }
            Response response = new Response();
            response.arenaSubRankListResponse = new ArenaSubRankListResponse();
            response.arenaSubRankListResponse.rankList.AddRange(World.page(rows, request.startRank, request.endRank));
            session.reply(msg, response);
        }

        private static void armyRankList(World world, Session session, Message msg)
        {
            ArmyRankListRequest request = msg.request.armyRankListRequest;
            List<CommonArmyRank> rows = world.guildRanking();
            Guild guild = session.account.guild;
            Response response = new Response();
            response.armyRankListResponse = new ArmyRankListResponse();
            response.armyRankListResponse.rankList.AddRange(World.page(rows, request.startRank, request.endRank));
            response.armyRankListResponse.myRankInfo = guild == null ? null : rows.First(r => r.name == guild.army.name);
            session.reply(msg, response);
        }

        /// <summary>
        /// A player's profile card: level, head, frame, time played, fights by mode, guild, the
        /// hero in play with its decorations.
        /// </summary>
        private static void userInfoBase(World world, Session session, Message msg)
        {
            Account account = world.accountOfUid(msg.request.userInfoBaseRequest.uid);
            if (account == null)
            {
                refuse(session, msg, 706);
                return;
            }
            UserInfoBaseResponse info = new UserInfoBaseResponse();
            info.uid = account.uid;
            info.name = account.user.name;
            info.level = account.user.level;
            info.exp = account.user.exp;
            info.headImage = account.user.headImage;
            info.headBoxId = account.user.headBoxId;
            info.vipLevel = account.user.vipLevel;
            info.status = account.session == null ? ONLINE_STATUS.OFFLINE : account.team != null ? ONLINE_STATUS.TEAMING : ONLINE_STATUS.ONLINE;
            info.serverName = World.SERVER_NAME;
            info.gameTime = account.onlineDuration();
            info.battleInfo.AddRange(account.battleInfos.Values);
            info.allBattleNum = account.battleInfos.Values.Sum(b => b.fightNum);
            info.armyName = account.guild == null ? string.Empty : account.guild.army.name;
            info.heroId = account.curHeroId;
            info.skinId = account.heroes.First(h => h.HeroId == account.curHeroId).SkinId;
            info.maxRankId = account.arenaUser.MaxRankId;
            foreach (CommonDecorSkin decor in account.decorSkins.Where(d => d.IsEquip))
            {
                BattleDecorSkin worn = new BattleDecorSkin();
                worn.decorSkinId = decor.DecorSkinId;
                worn.decorSkinType = (DECOR_SKIN_TYPE)World.cell("DecorateSkinBaseVo", decor.DecorSkinId, "Type");
                info.battleDecorSkinList.Add(worn);
            }
            Response response = new Response();
            response.userInfoBaseResponse = info;
            session.reply(msg, response);
        }

        private static void userInfoBattle(World world, Session session, Message msg)
        {
            Account account = world.accountOfUid(msg.request.userInfoBattleRequest.uid);
            Response response = new Response();
            response.userInfoBattleResponse = new UserInfoBattleResponse();
            if (account != null)
            {
                response.userInfoBattleResponse.list.AddRange(account.battleRecords);
            }
            session.reply(msg, response);
        }

        private static void userInfoBattleRecord(World world, Session session, Message msg)
        {
            UserInfoBattleRecordRequest request = msg.request.userInfoBattleRecordRequest;
            Account account = world.accountOfUid(request.uid);
            BattleRecord record;
            if (account == null || !account.battleDetails.TryGetValue(request.battleId, out record))
            {
                refuse(session, msg, 706);
                return;
            }
            Response response = new Response();
            response.userInfoBattleRecordResponse = new UserInfoBattleRecordResponse();
            response.userInfoBattleRecordResponse.battleRecord = record;
            session.reply(msg, response);
        }

        private static void seasonInfo(World world, Session session, Message msg)
        {
            Account account = world.accountOfUid(msg.request.seasonInfoRequest.uid) ?? session.account;
            session.account.seasonViews++;
            Response response = new Response();
            response.seasonInfoResponse = world.seasonInfo(account);
            session.reply(msg, response);
        }

        /// <summary>
        /// The player's items of one type, with their counts.
        /// </summary>
        private static void itemNumList(World world, Session session, Message msg)
        {
            ITEM_TYPE type = msg.request.itemNumListRequest.ItemType;
            Dictionary<int, int> counts;
            Response response = new Response();
            response.itemNumListResponse = new ItemNumListResponse();
            if (session.account.items.TryGetValue(type, out counts))
            {
                response.itemNumListResponse.itemList.AddRange(counts.Select(c => World.item(type, c.Key, c.Value)));
            }
            session.reply(msg, response);
        }

        /// <summary>
        /// Wears a head: a skin's (the skin bought), an icon's (free or bought as a HEAD_IMAGE item)
        /// or, from 10000, the account's own.
        /// </summary>
        private static void headImageChange(World world, Session session, Message msg)
        {
            Account account = session.account;
            long id = msg.request.headImageChangeRequest.id;
            bool owned = id < 1000 ? account.skins.Any(s => s.SkinId == id && s.IsBuy)
                : id < 10000 ? World.table("IconBaseVo").ContainsKey((int)id) && (World.cell("IconBaseVo", (int)id, "CostType") <= 0 || account.itemCount(ITEM_TYPE.HEAD_IMAGE, (int)id) > 0)
                : true;
            if (!owned)
            {
                refuse(session, msg, 302);
                return;
            }
            account.user.headImage = id;
            session.reply(msg, new Response());
        }

        /// <summary>
        /// Buys an icon head at its IconBaseVo price (CostType, CostNum).
        /// </summary>
        private static void headImageBuy(World world, Session session, Message msg)
        {
            Account account = session.account;
            int id = (int)msg.request.headImageBuyRequest.headImageId;
            if (!World.table("IconBaseVo").ContainsKey(id) || account.itemCount(ITEM_TYPE.HEAD_IMAGE, id) > 0)
            {
                refuse(session, msg, 707);
                return;
            }
            CommonUpdate update = new CommonUpdate();
            if (!account.pay(update, (ITEM_TYPE)World.cell("IconBaseVo", id, "CostType"), World.cell("IconBaseVo", id, "CostNum")))
            {
                refuse(session, msg, 301);
                return;
            }
            account.give(update, ITEM_TYPE.HEAD_IMAGE, id, 1);
            Response response = new Response();
            response.headImageBuyResponse = new HeadImageBuyResponse();
            response.headImageBuyResponse.commonUpdate = update;
            session.reply(msg, response);
        }

        private static void headBoxChange(World world, Session session, Message msg)
        {
            int id = msg.request.headBoxChangeRequest.headBoxId;
            if (!World.table("PictureFrameBaseVo").ContainsKey(id))
            {
                refuse(session, msg, 706);
                return;
            }
            session.account.user.headBoxId = id;
            session.reply(msg, new Response());
        }
    }
}
