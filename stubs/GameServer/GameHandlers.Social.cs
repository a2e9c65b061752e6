// Stand-in game/battle server: chat, friends, blocking and team invites.
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public static partial class GameHandlers
    {
        // Diamonds a gold horn costs (the horn panel checks the same before sending).
        private const int HORN_PRICE = 10;
        // ErrorBaseVo id: the team asked for is gone (as TeamJoin answers).
        private const int ERR_TEAM_GONE = 401;

        private static void replyEmpty(Session session, Message msg)
        {
            session.reply(msg, new Response());
        }

        /// <summary>
        /// The world channel without the senders the player blocked, or the private chat with
        /// privateUid; entries start to end counted from 1, the latest first.
        /// </summary>
        private static void chatList(World world, Session session, Message msg)
        {
            ChatListRequest request = msg.request.chatListRequest;
            Account account = session.account;
            IEnumerable<ChatInfo> list = Enumerable.Empty<ChatInfo>();
            if (request.chatType == CHAT_Type.WORLD)
            {
                list = world.worldChat.Where(c => !account.blackList.Contains(c.uid));
            }
            else if (request.chatType == CHAT_Type.PRIVATE && world.accountOfUid(request.privateUid) != null)
            {
                list = world.privateChat(account.uid, request.privateUid);
            }
            int start = System.Math.Max(request.start, 1);
            Response response = new Response();
            response.chatListResponse = new ChatListResponse();
            response.chatListResponse.chatInfoList.AddRange(list.Skip(start - 1).Take(request.end - start + 1));
            session.reply(msg, response);
        }

        /// <summary>
        /// A world message goes to everyone online who has not blocked the sender, the sender
        /// included; a gold horn costs HORN_PRICE diamonds first. A private message goes to both
        /// sides (not to a receiver who blocked the sender) and makes each the other's latest partner.
        /// Team, battle and guild lines go to the team (postTeamChat), the battle (postBattleChat) and
        /// the guild (armyChatSend).
        /// </summary>
        private static void chatSend(World world, Session session, Message msg)
        {
            ChatSendRequest request = msg.request.chatSendRequest;
            Account account = session.account;
            Response response = new Response();
            response.chatSendResponse = new ChatSendResponse();
            if (request.chatType == CHAT_Type.WORLD)
            {
                if (request.hornType == HORN_Type.GOLD_HORN)
                {
                    response.chatSendResponse.commonUpdate = new CommonUpdate();
                    if (!account.pay(response.chatSendResponse.commonUpdate, ITEM_TYPE.DIAM, HORN_PRICE))
                    {
                        refuse(session, msg, ERR_MONEY_SHORT);
                        return;
                    }
                }
                ChatInfo info = world.newChatInfo(account, request.text, request.hornType);
                world.postWorld(info);
                session.reply(msg, response);
                foreach (Account other in world.accounts.Where(a => !a.blackList.Contains(account.uid)))
                {
                    World.pushChat(other, CHAT_Type.WORLD, info);
                }
            }
            else if (request.chatType == CHAT_Type.PRIVATE)
            {
                Account to = world.accountOfUid(request.privateUid);
                session.reply(msg, response);
                if (to == null || to == account)
                {
                    return;
                }
                ChatInfo info = world.newChatInfo(account, request.text, request.hornType);
                Account.toFront(account.chatPartners, to.uid);
                World.pushChat(account, CHAT_Type.PRIVATE, info);
                if (!to.blackList.Contains(account.uid))
                {
                    world.privateChat(account.uid, to.uid).Insert(0, info);
                    Account.toFront(to.chatPartners, account.uid);
                    World.pushChat(to, CHAT_Type.PRIVATE, info);
                }
            }
            else if (request.chatType == CHAT_Type.TEAM)
            {
                session.reply(msg, response);
                world.postTeamChat(account, request.text);
            }
            else if (request.chatType == CHAT_Type.BATTLEING_)
            {
                session.reply(msg, response);
                world.postBattleChat(account, request.text);
            }
            else if (!armyChatSend(world, session, msg))
            {
                session.reply(msg, response);
            }
        }

        private static void chatPrivateRecentList(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.chatPrivateRecentListResponse = new ChatPrivateRecentListResponse();
            response.chatPrivateRecentListResponse.list.AddRange(world.friendRows(session.account.chatPartners));
            session.reply(msg, response);
        }

        /// <summary>
        /// The blocked player is told by a private system message; the reply carries nothing (the
        /// client takes the uid from its request).
        /// </summary>
        private static void chatBlackListAdd(World world, Session session, Message msg)
        {
            Account account = session.account;
            Account black = world.accountOfUid(msg.request.chatBlackListAddRequest.blackUid);
            if (black != null && black != account && !account.blackList.Contains(black.uid))
            {
                account.blackList.Add(black.uid);
                pushSystemChat(world, black, account.user.name + "将你加入了黑名单");
            }
            replyEmpty(session, msg);
        }

        private static void chatBlackListRemove(World world, Session session, Message msg)
        {
            Account account = session.account;
            string uid = msg.request.chatBlackListRemoveRequest.blackUid;
            if (account.blackList.Remove(uid))
            {
                pushSystemChat(world, world.accountOfUid(uid), account.user.name + "将你移出了黑名单");
            }
            replyEmpty(session, msg);
        }

        private static void pushSystemChat(World world, Account to, string text)
        {
            ChatInfo info = new ChatInfo();
            info.infoType = CHAT_INFO_TYPE.SYSTEM;
            info.text = text;
            info.dateline = World.now();
            World.pushChat(to, CHAT_Type.PRIVATE, info);
        }

        private static void friendList(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.friendListResponse = new FriendListResponse();
            response.friendListResponse.list.AddRange(world.friendRows(session.account.friends));
            session.reply(msg, response);
            // The lobby asks this once shown; its friend-request dot follows Notice pushes only. (A
            // Notice before the lobby shows would take the Login reply's broadcasts as played.)
            world.pushNotice(session.account);
        }

        /// <summary>
        /// Suggestions: the players who are neither friends nor blocked.
        /// </summary>
        private static void friendAddList(World world, Session session, Message msg)
        {
            Account account = session.account;
            Response response = new Response();
            response.friendAddListResponse = new FriendAddListResponse();
            response.friendAddListResponse.list.AddRange(world.accounts
                .Where(a => a != account && !account.friends.Contains(a.uid) && !account.blackList.Contains(a.uid))
                .Select(a => a.asFriend()));
            session.reply(msg, response);
        }

        /// <summary>
        /// The other players whose name holds the keyword (any case) or whose uid it is.
        /// </summary>
        private static void friendAddSearch(World world, Session session, Message msg)
        {
            string keyword = msg.request.friendAddSearchRequest.keyword ?? string.Empty;
            Response response = new Response();
            response.friendAddSearchResponse = new FriendAddSearchResponse();
            response.friendAddSearchResponse.list.AddRange(world.accounts
                .Where(a => a != session.account && (a.uid == keyword || a.user.name.IndexOf(keyword, System.StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(a => a.asFriend()));
            session.reply(msg, response);
        }

        /// <summary>
        /// Files the request with the other player, once, and lights their FRIEND_APPLY dot; none
        /// is filed with a friend or with oneself.
        /// </summary>
        private static void friendApply(World world, Session session, Message msg)
        {
            Account account = session.account;
            Account to = world.accountOfUid(msg.request.friendApplyRequest.friendUid);
            if (to != null && to != account && !to.friends.Contains(account.uid) && !to.friendApplies.Contains(account.uid))
            {
                to.friendApplies.Add(account.uid);
                to.setNotice(NOTICE_KEY.FRIEND_APPLY, true);
                world.pushNotice(to);
            }
            replyEmpty(session, msg);
        }

        private static void friendApplyList(World world, Session session, Message msg)
        {
            Response response = new Response();
            response.friendApplyListResponse = new FriendApplyListResponse();
            response.friendApplyListResponse.list.AddRange(world.friendRows(session.account.friendApplies));
            session.reply(msg, response);
        }

        /// <summary>
        /// Answers a pending request: agreed, both become friends. The FRIEND_APPLY dot stays lit
        /// while requests are left.
        /// </summary>
        private static void friendReply(World world, Session session, Message msg)
        {
            Account account = session.account;
            FriendReplyRequest request = msg.request.friendReplyRequest;
            Account from = world.accountOfUid(request.friendUid);
            if (account.friendApplies.Remove(request.friendUid) && request.isAgree && from != null)
            {
                world.makeFriends(account, from);
            }
            replyEmpty(session, msg);
            account.setNotice(NOTICE_KEY.FRIEND_APPLY, account.friendApplies.Count > 0);
            world.pushNotice(account);
        }

        private static void friendDelete(World world, Session session, Message msg)
        {
            Account account = session.account;
            string uid = msg.request.friendDeleteRequest.friendUid;
            account.friends.Remove(uid);
            Account other = world.accountOfUid(uid);
            if (other != null)
            {
                other.friends.Remove(account.uid);
            }
            replyEmpty(session, msg);
        }

        /// <summary>
        /// The players met in teams, the current team's first.
        /// </summary>
        private static void recentContactList(World world, Session session, Message msg)
        {
            Account account = session.account;
            if (account.team != null)
            {
                foreach (TeamUser teamUser in account.team.users.Where(u => !u.user.isRobot && u.user.uid != account.uid))
                {
                    Account.toFront(account.recentContacts, teamUser.user.uid);
                }
            }
            Response response = new Response();
            response.recentContactListResponse = new RecentContactListResponse();
            response.recentContactListResponse.list.AddRange(world.friendRows(session.account.recentContacts));
            session.reply(msg, response);
        }

        /// <summary>
        /// An invite to the sender's team: the invited player gets TeamByApply; one offline or
        /// already in a team is busy, and the sender gets TeamByRefuse at once.
        /// </summary>
        private static void teamApply(World world, Session session, Message msg)
        {
            Account account = session.account;
            TeamApplyRequest request = msg.request.teamApplyRequest;
            Account to = world.accountOfUid(request.byApplyUid);
            if (account.team == null || account.team.teamId != request.teamId || to == null)
            {
                refuse(session, msg, ERR_TEAM_GONE);
                return;
            }
            replyEmpty(session, msg);
            if (to.session == null || to.team != null)
            {
                pushTeamRefuse(account, to);
                return;
            }
            Response response = new Response();
            TeamByApplyResponse apply = response.teamByApplyResponse = new TeamByApplyResponse();
            apply.teamId = request.teamId;
            apply.uid = account.uid;
            apply.name = account.user.name;
            apply.headImage = account.user.headImage;
            apply.headBoxId = account.user.headBoxId;
            apply.vipLevel = account.user.vipLevel;
            apply.battleType = account.team.battleType;
            apply.teamType = account.team.teamType;
            World.push(to, MSG.TeamByApply, response);
        }

        /// <summary>
        /// The invited player says no: the inviter gets TeamByRefuse with their name.
        /// </summary>
        private static void teamRefuse(World world, Session session, Message msg)
        {
            replyEmpty(session, msg);
            Account inviter = world.accountOfUid(msg.request.teamRefuseRequest.applyUid);
            if (inviter != null)
            {
                pushTeamRefuse(inviter, session.account);
            }
        }

        private static void pushTeamRefuse(Account inviter, Account refusing)
        {
            Response response = new Response();
            response.teamByRefuseResponse = new TeamByRefuseResponse();
            response.teamByRefuseResponse.refuseName = refusing.user.name;
            World.push(inviter, MSG.TeamByRefuse, response);
        }
    }
}
