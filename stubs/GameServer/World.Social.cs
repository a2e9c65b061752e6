// Stand-in game/battle server: the chat channels, private chats and the seeded friends.
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    public partial class World
    {
        // The world channel, the latest first, kept to the 40 the client asks for.
        public readonly List<ChatInfo> worldChat = new List<ChatInfo>();
        // Private chats by the pair of uids (privateKey), the latest first.
        private readonly Dictionary<string, List<ChatInfo>> privateChats = new Dictionary<string, List<ChatInfo>>();
        private int nextChatId = 1;

        /// <summary>
        /// A third player, Buddy, Rival's friend; both have spoken on the world channel.
        /// </summary>
        private void seedSocial()
        {
            Account rival = ptid2Account["rival"];
            Account buddy = newAccount("buddy");
            buddy.user.name = "Buddy";
            buddy.user.level = 3;
            rival.friends.Add(buddy.uid);
            buddy.friends.Add(rival.uid);
            postWorld(rival.chatInfo(nextChatId++, "Anyone up for a match?", HORN_Type.NORMAL));
            postWorld(buddy.chatInfo(nextChatId++, "Hello everyone", HORN_Type.NORMAL));
        }

        /// <summary>
        /// Every new player starts as Buddy's friend, with a friend request from Rival.
        /// </summary>
        private void welcomeSocial(Account account)
        {
            Account rival = ptid2Account["rival"];
            Account buddy = ptid2Account["buddy"];
            makeFriends(account, buddy);
            account.friendApplies.Add(rival.uid);
            account.setNotice(NOTICE_KEY.FRIEND_APPLY, true);
        }

        public void makeFriends(Account a, Account b)
        {
            if (!a.friends.Contains(b.uid))
            {
                a.friends.Add(b.uid);
            }
            if (!b.friends.Contains(a.uid))
            {
                b.friends.Add(a.uid);
            }
        }

        public IEnumerable<Account> accounts
        {
            get { return ptid2Account.Values; }
        }

        /// <summary>
        /// The accounts of those uids that exist, as friend list rows.
        /// </summary>
        public List<CommonFriend> friendRows(IEnumerable<string> uids)
        {
            return uids.Select(accountOfUid).Where(a => a != null).Select(a => a.asFriend()).ToList();
        }

        public ChatInfo newChatInfo(Account sender, string text, HORN_Type hornType)
        {
            return sender.chatInfo(nextChatId++, text, hornType);
        }

        public void postWorld(ChatInfo info)
        {
            worldChat.Insert(0, info);
            if (worldChat.Count > 40)
            {
                worldChat.RemoveAt(40);
            }
        }

        public List<ChatInfo> privateChat(string uid1, string uid2)
        {
            string key = string.CompareOrdinal(uid1, uid2) < 0 ? uid1 + "|" + uid2 : uid2 + "|" + uid1;
            List<ChatInfo> list;
            if (!privateChats.TryGetValue(key, out list))
            {
                list = new List<ChatInfo>();
                privateChats.Add(key, list);
            }
            return list;
        }

        /// <summary>
        /// A message pushed to the account if it is online.
        /// </summary>
        public static void push(Account account, MSG type, Response response)
        {
            if (account != null && account.session != null)
            {
                account.session.push(type, response);
            }
        }

        public static void pushChat(Account account, CHAT_Type chatType, ChatInfo info)
        {
            Response response = new Response();
            response.chatAsynResponse = new ChatAsynResponse();
            response.chatAsynResponse.chatType = chatType;
            response.chatAsynResponse.chatInfo = info;
            push(account, MSG.ChatAsyn, response);
        }
    }
}
