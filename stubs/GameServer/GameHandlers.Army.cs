// Stand-in game/battle server: the guild (army) messages.
using System;
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    /// <summary>
    /// Refusals answer with an errcode (ErrorBaseVo): 301 not enough money, 701 level too low,
    /// 702 name taken or empty, 703 guild full, 704 already in a guild, 705 not allowed (post, or
    /// no guild), 706 no such guild or player, 707 not possible any more (finished, limit reached).
    /// </summary>
    public static partial class GameHandlers
    {
        private static void armyRefuse(Session session, Message msg, string code)
        {
            Response response = new Response();
            response.errcode = code;
            session.reply(msg, response);
        }

        private static List<CommonArmy> armyCards(IEnumerable<Guild> guilds)
        {
            return guilds.Select(g => g.army).ToList();
        }

        /// <summary>
        /// The player's guild, post and free red packets; without a guild, the first page of the
        /// guild list (5).
        /// </summary>
        private static void armyInfo(World world, Session session, Message msg)
        {
            Account account = session.account;
            account.armyLastSeen = World.now();
            ArmyInfoResponse info = new ArmyInfoResponse();
            if (account.guild != null)
            {
                info.armyId = account.guild.army.id;
                info.army = account.guild.army;
                info.myCommander = account.commander;
            }
            else
            {
                info.armyList.AddRange(armyCards(world.guilds.Take(5)));
            }
            info.freeCount = account.redFree;
            Response response = new Response();
            response.armyInfoResponse = info;
            session.reply(msg, response);
        }

        /// <summary>
        /// Guilds start..end (1-based, inclusive) in founding order.
        /// </summary>
        private static void armyList(World world, Session session, Message msg)
        {
            ArmyListRequest request = msg.request.armyListRequest;
            Response response = new Response();
            response.armyListResponse = new ArmyListResponse();
            response.armyListResponse.armyList.AddRange(armyCards(world.guilds.Skip(Math.Max(request.start - 1, 0)).Take(Math.Max(request.end - request.start + 1, 0))));
            session.reply(msg, response);
        }

        /// <summary>
        /// Guilds whose name holds the text (any case), or whose id it is.
        /// </summary>
        private static void armySearch(World world, Session session, Message msg)
        {
            string text = msg.request.armySearchRequest.searchName ?? string.Empty;
            Response response = new Response();
            response.armySearchResponse = new ArmySearchResponse();
            response.armySearchResponse.armyList.AddRange(armyCards(world.guilds.Where(g =>
                g.army.name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 || g.army.id.ToString() == text)));
            session.reply(msg, response);
        }

        private static void armyUserList(World world, Session session, Message msg)
        {
            Guild guild = session.account.guild;
            if (guild == null)
            {
                armyRefuse(session, msg, "705");
                return;
            }
            Response response = new Response();
            response.armyUserListResponse = new ArmyUserListResponse();
            response.armyUserListResponse.armyUserList.AddRange(guild.members.Select(m => m.armyUser()));
            session.reply(msg, response);
        }

        /// <summary>
        /// The guild mates online (the battle prepare screen's guild tab), as friend rows.
        /// </summary>
        private static void armyUserOnlineList(World world, Session session, Message msg)
        {
            Account account = session.account;
            Response response = new Response();
            response.armyUserOnlineListResponse = new ArmyUserOnlineListResponse();
            if (account.guild != null)
            {
                response.armyUserOnlineListResponse.list.AddRange(world.friendRows(account.guild.members
                    .Where(m => m != account && m.session != null).Select(m => m.uid)));
            }
            session.reply(msg, response);
        }

        /// <summary>
        /// Founding needs level Variable 35 and costs Variable 36 coins or 37 diamonds.
        /// </summary>
        private static void armyCreate(World world, Session session, Message msg)
        {
            Account account = session.account;
            ArmyCreateRequest request = msg.request.armyCreateRequest;
            string name = (request.name ?? string.Empty).Trim();
            CommonUpdate update = new CommonUpdate();
            if (account.guild != null)
            {
                armyRefuse(session, msg, "704");
            }
            else if (account.user.level < World.variable(35))
            {
                armyRefuse(session, msg, "701");
            }
            else if (name.Length == 0 || world.guilds.Any(g => g.army.name == name))
            {
                armyRefuse(session, msg, "702");
            }
            else if (request.IsUseDiam ? !account.armyGive(update, ITEM_TYPE.DIAM, 0, -World.variable(37)) : !account.armyGive(update, ITEM_TYPE.COIN, 0, -World.variable(36)))
            {
                armyRefuse(session, msg, "301");
            }
            else
            {
                Guild guild = world.createGuild(name, account);
                update.itemList.Add(account.armyItemTotal(1));
                Response response = new Response();
                response.armyCreateResponse = new ArmyCreateResponse();
                response.armyCreateResponse.army = guild.army;
                response.armyCreateResponse.myCommander = account.commander;
                response.armyCreateResponse.commonUpdate = update;
                response.armyCreateResponse.freeCount = account.redFree;
                session.reply(msg, response);
            }
        }

        /// <summary>
        /// Joining needs the guild's join level (limitRankId) and a free place.
        /// </summary>
        private static void armyJoin(World world, Session session, Message msg)
        {
            Account account = session.account;
            Guild guild = world.guildById(msg.request.armyJoinRequest.armyId);
            if (account.guild != null)
            {
                armyRefuse(session, msg, "704");
            }
            else if (guild == null)
            {
                armyRefuse(session, msg, "706");
            }
            else if (guild.members.Count >= Guild.MAX_MEMBERS)
            {
                armyRefuse(session, msg, "703");
            }
            else if (account.user.level < guild.army.limitRankId)
            {
                armyRefuse(session, msg, "701");
            }
            else
            {
                world.joinGuild(guild, account, 4);
                CommonUpdate update = new CommonUpdate();
                update.itemList.Add(account.armyItemTotal(1));
                Response response = new Response();
                response.armyJoinResponse = new ArmyJoinResponse();
                response.armyJoinResponse.army = guild.army;
                response.armyJoinResponse.myCommander = account.commander;
                response.armyJoinResponse.commonUpdate = update;
                response.armyJoinResponse.freeCount = account.redFree;
                session.reply(msg, response);
            }
        }

        private static void armyExit(World world, Session session, Message msg)
        {
            if (session.account.guild == null)
            {
                armyRefuse(session, msg, "705");
                return;
            }
            world.leaveGuild(session.account, CHAT_ARMY_TYPE.EXIT);
            session.reply(msg, new Response());
        }

        /// <summary>
        /// Leader and deputies remove elites and members; the removed player, if online, is told
        /// ArmyByKick.
        /// </summary>
        private static void armyKick(World world, Session session, Message msg)
        {
            Account account = session.account;
            Account kicked = world.accountOfUid(msg.request.armyKickRequest.kickUid);
            if (kicked == null || account.guild == null || kicked.guild != account.guild)
            {
                armyRefuse(session, msg, "706");
            }
            else if (account.commander > 2 || kicked.commander <= 2)
            {
                armyRefuse(session, msg, "705");
            }
            else
            {
                world.leaveGuild(kicked, CHAT_ARMY_TYPE.KICK);
                session.reply(msg, new Response());
                if (kicked.session != null)
                {
                    kicked.session.push(MSG.ArmyByKick, new Response());
                }
            }
        }

        /// <summary>
        /// The leader sets another member's post to deputy (2), elite (3) or member (4).
        /// </summary>
        private static void armyCommanderSet(World world, Session session, Message msg)
        {
            Account account = session.account;
            ArmyCommanderSetRequest request = msg.request.armyCommanderSetRequest;
            Account member = world.accountOfUid(request.setUid);
            if (member == null || account.guild == null || member.guild != account.guild || member == account)
            {
                armyRefuse(session, msg, "706");
            }
            else if (account.commander != 1 || request.commander < 2 || request.commander > 4)
            {
                armyRefuse(session, msg, "705");
            }
            else
            {
                member.commander = request.commander;
                session.reply(msg, new Response());
            }
        }

        /// <summary>
        /// The leader hands the guild to a deputy and becomes a deputy.
        /// </summary>
        private static void armyTransfer(World world, Session session, Message msg)
        {
            Account account = session.account;
            Account deputy = world.accountOfUid(msg.request.armyTransferRequest.transferUid);
            if (deputy == null || account.guild == null || deputy.guild != account.guild)
            {
                armyRefuse(session, msg, "706");
            }
            else if (account.commander != 1 || deputy.commander != 2)
            {
                armyRefuse(session, msg, "705");
            }
            else
            {
                account.commander = 2;
                account.guild.army.commanderName = deputy.user.name;
                account.guild.army.commanderUid = deputy.uid;
                deputy.commander = 1;
                session.reply(msg, new Response());
            }
        }

        /// <summary>
        /// The header's settings are for the leader and deputies.
        /// </summary>
        private static bool armyOfficer(Session session, Message msg)
        {
            if (session.account.guild == null || session.account.commander > 2)
            {
                armyRefuse(session, msg, "705");
                return false;
            }
            return true;
        }

        private static void armyRename(World world, Session session, Message msg)
        {
            string name = (msg.request.armyRenameRequest.name ?? string.Empty).Trim();
            if (!armyOfficer(session, msg))
            {
                return;
            }
            if (name.Length == 0 || world.guilds.Any(g => g.army.name == name))
            {
                armyRefuse(session, msg, "702");
                return;
            }
            session.account.guild.army.name = name;
            Response response = new Response();
            response.armyRenameResponse = new ArmyRenameResponse();
            response.armyRenameResponse.commonUpdate = new CommonUpdate();
            session.reply(msg, response);
        }

        private static void armyNoticeSet(World world, Session session, Message msg)
        {
            if (armyOfficer(session, msg))
            {
                session.account.guild.army.notice = msg.request.armyNoticeSetRequest.notice;
                session.reply(msg, new Response());
            }
        }

        /// <summary>
        /// The join level, 1 up to Variable.MAX_MEMBER_LEVEL (38).
        /// </summary>
        private static void armyRankIdSet(World world, Session session, Message msg)
        {
            int level = msg.request.armyRankIdSetRequest.randId;
            if (!armyOfficer(session, msg))
            {
                return;
            }
            if (level < 1 || level > World.variable(38))
            {
                armyRefuse(session, msg, "707");
                return;
            }
            session.account.guild.army.limitRankId = level;
            session.reply(msg, new Response());
        }

        private static void armySetIconText(World world, Session session, Message msg)
        {
            if (armyOfficer(session, msg))
            {
                session.account.guild.army.iconText = msg.request.armySetIconTextRequest.text;
                session.reply(msg, new Response());
            }
        }

        /// <summary>
        /// The newest num lines of the guild chat, newest first, and the player's help state; for
        /// the lobby's message board (isChatTypeNormal) the normal chat lines only.
        /// </summary>
        private static void armyChatInfoList(World world, Session session, Message msg)
        {
            Account account = session.account;
            if (account.guild == null)
            {
                armyRefuse(session, msg, "705");
                return;
            }
            List<ChatInfo> chat = account.guild.chat;
            int num = Math.Max(msg.request.armyChatInfoListRequest.num, 0);
            Response response = new Response();
            response.armyChatInfoListResponse = new ArmyChatInfoListResponse();
            response.armyChatInfoListResponse.chatInfoList.AddRange(Enumerable.Reverse(chat).Where(c => !msg.request.armyChatInfoListRequest.isChatTypeNormal || c.infoType == CHAT_INFO_TYPE.NORMAL_).Take(num));
            response.armyChatInfoListResponse.freeCount = account.redFree;
            response.armyChatInfoListResponse.requestUnix = account.requestUnix;
            response.armyChatInfoListResponse.requestHelpNum = account.requestHelpNum;
            session.reply(msg, response);
        }

        /// <summary>
        /// Guild chat (ChatSend with ARMY_, handed on by chatSend): the line goes to every member
        /// online, the sender included. Returns false for the other chat types, which chatSend
        /// answers.
        /// </summary>
        public static bool armyChatSend(World world, Session session, Message msg)
        {
            ChatSendRequest request = msg.request.chatSendRequest;
            if (request.chatType != CHAT_Type.ARMY_)
            {
                return false;
            }
            if (session.account.guild == null)
            {
                armyRefuse(session, msg, "705");
                return true;
            }
            Response response = new Response();
            response.chatSendResponse = new ChatSendResponse();
            session.reply(msg, response);
            world.postArmyChat(session.account.guild, session.account, CHAT_INFO_TYPE.NORMAL_, request.text);
            return true;
        }

        /// <summary>
        /// A red packet (index 1-3: RED_KINDS); the third is for the leader and deputies. Sending
        /// counts toward its lucky bag task (ArmyGoodBaseVo id index + 2).
        /// </summary>
        private static void armyRedSend(World world, Session session, Message msg)
        {
            Account account = session.account;
            int kind = msg.request.armyRedSendRequest.index;
            CommonUpdate update = new CommonUpdate();
            if (account.guild == null || kind < 1 || kind > 3 || kind == 3 && account.commander > 2)
            {
                armyRefuse(session, msg, "705");
                return;
            }
            if (kind == 1 && account.redFree > 0)
            {
                account.redFree--;
            }
            else if (!account.armyGive(update, ITEM_TYPE.DIAM, 0, -World.RED_KINDS[kind][0]))
            {
                armyRefuse(session, msg, "301");
                return;
            }
            addDevote(account, kind + 2);
            Response response = new Response();
            response.armyRedSendResponse = new ArmyRedSendResponse();
            response.armyRedSendResponse.commonUpdate = update;
            response.armyRedSendResponse.AllSendRedCoin = World.RED_KINDS[kind][1];
            session.reply(msg, response);
            world.sendRed(account.guild, account, kind);
        }

        /// <summary>
        /// Counts one more of a contribution task (within its LimitNum) and adds its points.
        /// </summary>
        private static bool addDevote(Account account, int goodId)
        {
            Dictionary<string, string> row = World.table("ArmyGoodBaseVo")[goodId];
            int limit = int.Parse(row["LimitNum"]);
            int done;
            account.devoteNum.TryGetValue(goodId, out done);
            if (limit != -1 && done >= limit)
            {
                return false;
            }
            account.devoteNum[goodId] = done + 1;
            account.weekDevote += int.Parse(row["Devote"]);
            account.allDevote += int.Parse(row["Devote"]);
            return true;
        }

        private static ChatInfo armyChatLine(Account account, int id, CHAT_INFO_TYPE type)
        {
            return account.guild == null ? null : account.guild.chat.FirstOrDefault(c => c.id == id && c.infoType == type);
        }

        /// <summary>
        /// Grabbing a red packet: an equal share of its coins, once per player, while shares are
        /// left. The answer holds who grabbed and how it went.
        /// </summary>
        private static void armyRedGet(World world, Session session, Message msg)
        {
            Account account = session.account;
            ChatInfo red = armyChatLine(account, msg.request.armyRedGetRequest.id, CHAT_INFO_TYPE.RED_BAG);
            if (red == null)
            {
                armyRefuse(session, msg, "706");
                return;
            }
            List<CommonArmyRedLog> logs = account.guild.redLogs[red.id];
            ArmyRedGetResponse get = new ArmyRedGetResponse();
            get.commonUpdate = new CommonUpdate();
            if (red.red.uidList.Contains(account.uid))
            {
                get.getState = ARMY_RED_GET_STATE.ALEADY_GET;
            }
            else if (red.red.uidList.Count >= red.red.redNum)
            {
                get.getState = ARMY_RED_GET_STATE.ALEADY_FINISH;
            }
            else
            {
                CommonArmyRedLog log = new CommonArmyRedLog();
                log.uid = account.uid;
                log.name = account.user.name;
                log.headImage = account.user.headImage;
                log.headBoxId = account.user.headBoxId;
                log.vipLevel = account.user.vipLevel;
                log.coin = red.red.money / red.red.redNum;
                log.getTimeUnix = World.now();
                logs.Add(log);
                red.red.uidList.Add(account.uid);
                account.redGets++;
                account.user.coin += log.coin;
                get.commonUpdate.addItemList.Add(World.item(ITEM_TYPE.COIN, 0, log.coin));
                get.getState = ARMY_RED_GET_STATE.SUCCESS;
            }
            get.list.AddRange(logs);
            Response response = new Response();
            response.armyRedGetResponse = get;
            session.reply(msg, response);
        }

        private static void armyRedInfo(World world, Session session, Message msg)
        {
            ChatInfo red = armyChatLine(session.account, msg.request.armyRedInfoRequest.id, CHAT_INFO_TYPE.RED_BAG);
            if (red == null)
            {
                armyRefuse(session, msg, "706");
                return;
            }
            Response response = new Response();
            response.armyRedInfoResponse = new ArmyRedInfoResponse();
            response.armyRedInfoResponse.list.AddRange(session.account.guild.redLogs[red.id]);
            session.reply(msg, response);
        }

        /// <summary>
        /// Asking the guild for the goods of ArmyGoodBaseVo row 1-4; one open request at a time.
        /// The reply is empty: the request reaches everyone as a chat card.
        /// </summary>
        private static void armyRequest(World world, Session session, Message msg)
        {
            Account account = session.account;
            int goodId = msg.request.armyRequestRequest.armyGoodId;
            if (account.guild == null || !World.table("ArmyGoodBaseVo").ContainsKey(goodId))
            {
                armyRefuse(session, msg, "705");
                return;
            }
            if (account.guild.chat.Any(c => c.infoType == CHAT_INFO_TYPE.ARMY_REQUEST && c.uid == account.uid
                && c.armyRequest.helpList.Count < World.variable(19)))
            {
                armyRefuse(session, msg, "707");
                return;
            }
            session.reply(msg, new Response());
            world.postArmyRequest(account.guild, account, goodId);
        }

        private static List<CommonArmyRequestHelpInfo> helpInfos(World world, ChatInfo request)
        {
            List<CommonArmyRequestHelpInfo> list = new List<CommonArmyRequestHelpInfo>();
            foreach (CommonArmyRequestHelp help in request.armyRequest.helpList)
            {
                Account helper = world.accountOfUid(help.uid);
                CommonArmyRequestHelpInfo info = new CommonArmyRequestHelpInfo();
                info.uid = help.uid;
                info.unix = help.unix;
                info.name = helper.user.name;
                info.headImage = helper.user.headImage;
                info.headBoxId = helper.user.headBoxId;
                info.vipLevel = helper.user.vipLevel;
                list.Add(info);
            }
            return list;
        }

        /// <summary>
        /// Handing one of the asked goods to a guild mate (not one's own request, once each, while
        /// fewer than Variable 19 helped, at most 10 helps): the asker gets it, the helper its
        /// contribution points and one guild currency.
        /// </summary>
        private static void armyRequestHelp(World world, Session session, Message msg)
        {
            Account account = session.account;
            ChatInfo request = armyChatLine(account, msg.request.armyRequestHelpRequest.id, CHAT_INFO_TYPE.ARMY_REQUEST);
            if (request == null)
            {
                armyRefuse(session, msg, "706");
                return;
            }
            Dictionary<string, string> row = World.table("ArmyGoodBaseVo")[request.armyRequest.goodId];
            int toolId = int.Parse(row["ActionToolId"]);
            List<CommonArmyRequestHelp> helps = request.armyRequest.helpList;
            CommonUpdate update = new CommonUpdate();
            if (request.uid == account.uid || helps.Any(h => h.uid == account.uid) || helps.Count >= World.variable(19) || account.requestHelpNum >= 10)
            {
                armyRefuse(session, msg, "707");
                return;
            }
            if (!account.armyGive(update, ITEM_TYPE.ITEM, toolId, -1))
            {
                armyRefuse(session, msg, "301");
                return;
            }
            account.armyGive(update, ITEM_TYPE.ITEM, 1, 1);
            account.requestHelpNum++;
            account.weekDevote += int.Parse(row["Devote"]);
            account.allDevote += int.Parse(row["Devote"]);
            Account asker = world.accountOfUid(request.uid);
            asker.armyItems[toolId] = asker.armyItem(toolId) + 1;
            CommonArmyRequestHelp help = new CommonArmyRequestHelp();
            help.uid = account.uid;
            help.unix = World.now();
            helps.Add(help);
            Response response = new Response();
            response.armyRequestHelpResponse = new ArmyRequestHelpResponse();
            response.armyRequestHelpResponse.armyRequest = request.armyRequest;
            response.armyRequestHelpResponse.commonUpdate = update;
            response.armyRequestHelpResponse.helpInfoList.AddRange(helpInfos(world, request));
            session.reply(msg, response);
        }

        private static void armyRequestInfo(World world, Session session, Message msg)
        {
            ChatInfo request = armyChatLine(session.account, msg.request.armyRequestInfoRequest.id, CHAT_INFO_TYPE.ARMY_REQUEST);
            if (request == null)
            {
                armyRefuse(session, msg, "706");
                return;
            }
            Response response = new Response();
            response.armyRequestInfoResponse = new ArmyRequestInfoResponse();
            response.armyRequestInfoResponse.helpInfoList.AddRange(helpInfos(world, request));
            session.reply(msg, response);
        }

        /// <summary>
        /// The week's contribution: the player's points, chests and tasks; the guild's total and
        /// its place among the guilds.
        /// </summary>
        private static void armyDevoteInfo(World world, Session session, Message msg)
        {
            Account account = session.account;
            if (account.guild == null)
            {
                armyRefuse(session, msg, "705");
                return;
            }
            ArmyDevoteInfoResponse info = new ArmyDevoteInfoResponse();
            info.weekDevoteValue = account.weekDevote;
            foreach (int id in World.table("DevoteAwardBaseVo").Keys)
            {
                CommonDevoteRewardState state = new CommonDevoteRewardState();
                state.id = id;
                state.rewardState = account.devoteRewards.Contains(id);
                info.rewardStateList.Add(state);
            }
            foreach (KeyValuePair<int, int> done in account.devoteNum)
            {
                CommonDevoteNum num = new CommonDevoteNum();
                num.id = done.Key;
                num.num = done.Value;
                info.numList.Add(num);
            }
            info.armyWeekDevoteValue = account.guild.weekDevote();
            info.armyRank = 1 + world.guilds.Count(g => g.weekDevote() > account.guild.weekDevote());
            Response response = new Response();
            response.armyDevoteInfoResponse = info;
            session.reply(msg, response);
        }

        /// <summary>
        /// Handing in one of a goods task's item (ArmyGoodBaseVo type 1) for its points.
        /// </summary>
        private static void armyDevoteSend(World world, Session session, Message msg)
        {
            Account account = session.account;
            int id = msg.request.armyDevoteSendRequest.id;
            Dictionary<string, string> row;
            CommonUpdate update = new CommonUpdate();
            if (account.guild == null || !World.table("ArmyGoodBaseVo").TryGetValue(id, out row) || row["Type"] != "1")
            {
                armyRefuse(session, msg, "705");
                return;
            }
            int done;
            account.devoteNum.TryGetValue(id, out done);
            if (row["LimitNum"] != "-1" && done >= int.Parse(row["LimitNum"]))
            {
                armyRefuse(session, msg, "707");
                return;
            }
            if (!account.armyGive(update, ITEM_TYPE.ITEM, int.Parse(row["ActionToolId"]), -1))
            {
                armyRefuse(session, msg, "301");
                return;
            }
            addDevote(account, id);
            Response response = new Response();
            response.armyDevoteSendResponse = new ArmyDevoteSendResponse();
            response.armyDevoteSendResponse.commonUpdate = update;
            response.armyDevoteSendResponse.weekDevoteValue = account.weekDevote;
            response.armyDevoteSendResponse.armyWeekDevoteValue = account.guild.weekDevote();
            session.reply(msg, response);
        }

        /// <summary>
        /// Opening a weekly chest once the player's points reach its NeedDevote: its guild
        /// currency.
        /// </summary>
        private static void armyDevoteReward(World world, Session session, Message msg)
        {
            Account account = session.account;
            int id = msg.request.armyDevoteRewardRequest.id;
            Dictionary<string, string> row;
            if (account.guild == null || !World.table("DevoteAwardBaseVo").TryGetValue(id, out row))
            {
                armyRefuse(session, msg, "705");
                return;
            }
            if (account.devoteRewards.Contains(id))
            {
                armyRefuse(session, msg, "303");
                return;
            }
            if (account.weekDevote < int.Parse(row["NeedDevote"]))
            {
                armyRefuse(session, msg, "302");
                return;
            }
            account.devoteRewards.Add(id);
            int junLing = int.Parse(row["JunLing"]);
            account.armyItems[1] = account.armyItem(1) + junLing;
            Response response = new Response();
            response.armyDevoteRewardResponse = new ArmyDevoteRewardResponse();
            response.armyDevoteRewardResponse.commonUpdate = new CommonUpdate();
            response.armyDevoteRewardResponse.commonUpdate.addItemList.Add(World.item(ITEM_TYPE.ITEM, 1, junLing));
            session.reply(msg, response);
        }

        /// <summary>
        /// The guild shop's bought counts. The stock refreshes daily: when the refresh time has
        /// passed the counts start again and ArmyShopRefresh is pushed first, with the shop's rows
        /// and the guild currency.
        /// </summary>
        private static void armyShopList(World world, Session session, Message msg)
        {
            Account account = session.account;
            if (account.guild == null)
            {
                armyRefuse(session, msg, "705");
                return;
            }
            if (World.now() >= account.armyShopRefreshUnix)
            {
                account.armyShopBought.Clear();
                account.armyShopRefreshUnix = (World.now() / 86400 + 1) * 86400;
                Response refresh = new Response();
                refresh.armyShopRefreshResponse = new ArmyShopRefreshResponse();
                refresh.armyShopRefreshResponse.commonUpdate = new CommonUpdate();
                refresh.armyShopRefreshResponse.commonUpdate.itemList.Add(account.armyItemTotal(1));
                foreach (int id in World.table("ArmyShopBaseVo").Keys)
                {
                    // CommonArmyShop declares no fields: the row's id goes in as CommonArmyShopItem's.
                    CommonArmyShop shop = new CommonArmyShop();
                    ProtoBuf.Extensible.AppendValue(shop, 1, id);
                    refresh.armyShopRefreshResponse.list.Add(shop);
                }
                refresh.armyShopRefreshResponse.refreshUnix = account.armyShopRefreshUnix;
                session.push(MSG.ArmyShopRefresh, refresh);
            }
            Response response = new Response();
            response.armyShopListResponse = new ArmyShopListResponse();
            response.armyShopListResponse.list.AddRange(armyShopItems(account));
            session.reply(msg, response);
        }

        private static IEnumerable<CommonArmyShopItem> armyShopItems(Account account)
        {
            return account.armyShopBought.Select(b =>
            {
                CommonArmyShopItem item = new CommonArmyShopItem();
                item.id = b.Key;
                item.num = b.Value;
                return item;
            });
        }

        /// <summary>
        /// Buying num of an ArmyShopBaseVo row for JunLing each, within its LimitNum since the
        /// refresh; the goods are Num of (Type, TypeId).
        /// </summary>
        private static void armyShopBuy(World world, Session session, Message msg)
        {
            Account account = session.account;
            ArmyShopBuyRequest request = msg.request.armyShopBuyRequest;
            Dictionary<string, string> row;
            CommonUpdate update = new CommonUpdate();
            if (account.guild == null || request.num < 1 || !World.table("ArmyShopBaseVo").TryGetValue(request.id, out row))
            {
                armyRefuse(session, msg, "705");
                return;
            }
            int bought;
            account.armyShopBought.TryGetValue(request.id, out bought);
            if (bought + request.num > int.Parse(row["LimitNum"]))
            {
                armyRefuse(session, msg, "707");
                return;
            }
            if (!account.armyGive(update, ITEM_TYPE.ITEM, 1, -int.Parse(row["JunLing"]) * request.num))
            {
                armyRefuse(session, msg, "301");
                return;
            }
            account.armyShopBought[request.id] = bought + request.num;
            ITEM_TYPE type = (ITEM_TYPE)int.Parse(row["Type"]);
            int typeId = int.Parse(row["TypeId"]);
            int num = int.Parse(row["Num"]) * request.num;
            if (type == ITEM_TYPE.ITEM)
            {
                account.armyItems[typeId] = account.armyItem(typeId) + num;
                update.addItemList.Add(World.item(type, typeId, num));
            }
            else
            {
                account.give(update, type, typeId, num);
            }
            Response response = new Response();
            response.armyShopBuyResponse = new ArmyShopBuyResponse();
            response.armyShopBuyResponse.commonUpdate = update;
            response.armyShopBuyResponse.list.AddRange(armyShopItems(account));
            session.reply(msg, response);
        }
    }
}
