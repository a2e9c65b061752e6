// Stand-in game/battle server: one player's friends, friend requests, block list and chat partners.
using System.Collections.Generic;
using protocol;

namespace GameServer
{
    public partial class Account
    {
        // Uids, in the order each was added (the lists the client shows keep it).
        public readonly List<string> friends = new List<string>();
        // Players who asked to become friends and have no answer yet.
        public readonly List<string> friendApplies = new List<string>();
        public readonly List<string> blackList = new List<string>();
        // Private chat partners and team mates, the latest first.
        public readonly List<string> chatPartners = new List<string>();
        public readonly List<string> recentContacts = new List<string>();

        /// <summary>
        /// The player as others see them in friend lists and chat partner lists.
        /// </summary>
        public CommonFriend asFriend()
        {
            CommonFriend friend = new CommonFriend();
            friend.uid = uid;
            friend.name = user.name;
            friend.level = user.level;
            friend.headImage = user.headImage;
            friend.headBoxId = user.headBoxId;
            friend.vipLevel = user.vipLevel;
            friend.maxRankId = arenaUser.MaxRankId;
            friend.onlineStatus = session != null ? ONLINE_STATUS.ONLINE : ONLINE_STATUS.OFFLINE;
            friend.loginUnix = onlineSince;
            return friend;
        }

        /// <summary>
        /// A message of this player, stamped now.
        /// </summary>
        public ChatInfo chatInfo(int id, string text, HORN_Type hornType)
        {
            ChatInfo info = new ChatInfo();
            info.id = id;
            info.uid = uid;
            info.name = user.name;
            info.text = text;
            info.dateline = World.now();
            info.headImage = user.headImage;
            info.headBoxId = user.headBoxId;
            info.vipLevel = user.vipLevel;
            info.level = user.level;
            info.maxRankId = arenaUser.MaxRankId;
            info.hornType = hornType;
            return info;
        }

        /// <summary>
        /// Moves the uid to the front of a latest-first list.
        /// </summary>
        public static void toFront(List<string> list, string uid)
        {
            list.Remove(uid);
            list.Insert(0, uid);
        }

        /// <summary>
        /// Sets a red dot (kept for the next login and sent with the next Notice); true when it
        /// changed.
        /// </summary>
        public bool setNotice(NOTICE_KEY key, bool state)
        {
            CommonNotice notice = notices.Find(n => n.noticeKey == key);
            if (notice == null)
            {
                notice = new CommonNotice();
                notice.noticeKey = key;
                notices.Add(notice);
            }
            bool changed = notice.state != state;
            notice.state = state;
            return changed;
        }
    }
}
