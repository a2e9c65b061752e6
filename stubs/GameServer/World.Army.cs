// Stand-in game/battle server: the guilds (armies) every player shares, with their members, chat,
// red packets and help requests.
using System.Collections.Generic;
using System.Linq;
using protocol;

namespace GameServer
{
    /// <summary>
    /// One guild: its public card (CommonArmy, as the guild list shows it), the members in join
    /// order and the chat, oldest first.
    /// </summary>
    public class Guild
    {
        public const int MAX_MEMBERS = 50;
        public readonly CommonArmy army = new CommonArmy();
        public readonly List<Account> members = new List<Account>();
        public readonly List<ChatInfo> chat = new List<ChatInfo>();
        // Red packets by chat id: who grabbed, and how much.
        public readonly Dictionary<int, List<CommonArmyRedLog>> redLogs = new Dictionary<int, List<CommonArmyRedLog>>();

        public int weekDevote()
        {
            return members.Sum(m => m.weekDevote);
        }
    }

    public partial class World
    {
        // Red packet kinds by ArmyRedSend index: the price in diamonds (the first kind is free while
        // the player has free sends), the coins shared out, and the grabs (the client shows at
        // most 6 grabbers).
        public static readonly int[][] RED_KINDS = { null, new[] { 10, 60, 6 }, new[] { 50, 300, 6 }, new[] { 100, 600, 6 } };
        public readonly List<Guild> guilds = new List<Guild>();
        private int nextGuildId = 1;
        private int nextArmyChatId = 1;

        public static int variable(int id)
        {
            return int.Parse(table("VariableBaseVo")[id]["intValue"]);
        }

        /// <summary>
        /// Seven guilds (so the list has two pages), each led by a player of its own; the first,
        /// "Bomb Squad", also has a deputy and two members and a little chat: a message, a red
        /// packet and a help request.
        /// </summary>
        private void seedArmy()
        {
            string[] names = { "Bomb Squad", "Fuse Lords", "Blast Club", "Boom Town", "Spark Team", "Crater Crew", "Dynamite" };
            for (int i = 0; i < names.Length; i++)
            {
                Account leader = newAccount("2000000" + (i + 1));
                leader.user.name = "Chief" + (i + 1);
                leader.user.level = 10 + i;
                leader.armyLastSeen = now() - 3600 * (i + 1);
                Guild guild = createGuild(names[i], leader);
                guild.army.limitRankId = 1 + i;
            }
            Guild first = guilds[0];
            first.army.notice = "Win together, grab packets together.";
            first.army.icon = 1;
            string[] memberNames = { "Deputy", "Miner", "Sapper" };
            for (int i = 0; i < memberNames.Length; i++)
            {
                Account member = newAccount("2100000" + (i + 1));
                member.user.name = memberNames[i];
                member.user.level = 6 + i;
                member.weekDevote = member.allDevote = 30 - i * 10;
                member.armyItems[4] = 2;
                joinGuild(first, member, i == 0 ? 2 : 4);
            }
            Account chief = first.members[0];
            chief.weekDevote = chief.allDevote = 120;
            postArmyChat(first, chief, CHAT_INFO_TYPE.NORMAL_, "Welcome to the Bomb Squad!");
            sendRed(first, chief, 2);
            postArmyRequest(first, first.members[2], 1);
        }

        public Guild guildById(int id)
        {
            return guilds.FirstOrDefault(g => g.army.id == id);
        }

        public Guild createGuild(string name, Account leader)
        {
            Guild guild = new Guild();
            guild.army.id = nextGuildId++;
            guild.army.name = name;
            guild.army.limitRankId = 1;
            guilds.Add(guild);
            joinGuild(guild, leader, 1);
            return guild;
        }

        /// <summary>
        /// Tells the guild, then adds the player to it in that post: the joiner, whose guild panel is
        /// not open yet, reads the line in the chat list.
        /// </summary>
        public void joinGuild(Guild guild, Account account, int commander)
        {
            postArmyNotice(guild, account, CHAT_ARMY_TYPE.JOIN, account.user.name + " joined the guild");
            guild.members.Add(account);
            account.guild = guild;
            account.commander = commander;
            if (commander == 1)
            {
                setLeader(guild, account);
            }
            guild.army.num = guild.members.Count;
        }

        private static void setLeader(Guild guild, Account leader)
        {
            leader.commander = 1;
            guild.army.commanderName = leader.user.name;
            guild.army.commanderUid = leader.uid;
        }

        /// <summary>
        /// Takes the player out (EXIT or KICK) and tells the guild. A leaving leader hands the
        /// guild to the highest post left (the earliest joined of it); the last one out closes it.
        /// </summary>
        public void leaveGuild(Account account, CHAT_ARMY_TYPE why)
        {
            Guild guild = account.guild;
            guild.members.Remove(account);
            account.guild = null;
            account.commander = 0;
            guild.army.num = guild.members.Count;
            if (guild.members.Count == 0)
            {
                guilds.Remove(guild);
                return;
            }
            if (guild.army.commanderUid == account.uid)
            {
                setLeader(guild, guild.members.OrderBy(m => m.commander).First());
            }
            postArmyNotice(guild, account, why, account.user.name + (why == CHAT_ARMY_TYPE.KICK ? " was removed from the guild" : " left the guild"));
        }

        private void postArmyNotice(Guild guild, Account about, CHAT_ARMY_TYPE why, string text)
        {
            ChatInfo info = postArmyChat(guild, about, CHAT_INFO_TYPE.ARMY_SYSTEM, text, false);
            info.armyType = why;
            pushArmyChat(guild, info);
        }

        /// <summary>
        /// Adds a line to the guild chat and pushes it (ChatAsyn, ARMY_) to every member online.
        /// </summary>
        public ChatInfo postArmyChat(Guild guild, Account from, CHAT_INFO_TYPE type, string text, bool push = true)
        {
            ChatInfo info = new ChatInfo();
            info.id = nextArmyChatId++;
            info.uid = from.uid;
            info.name = from.user.name;
            info.text = text;
            info.infoType = type;
            info.dateline = now();
            info.headImage = from.user.headImage;
            info.headBoxId = from.user.headBoxId;
            info.vipLevel = from.user.vipLevel;
            info.level = from.user.level;
            info.maxRankId = from.arenaUser.MaxRankId;
            guild.chat.Add(info);
            if (push)
            {
                pushArmyChat(guild, info);
            }
            return info;
        }

        public void pushArmyChat(Guild guild, ChatInfo info)
        {
            Response response = new Response();
            response.chatAsynResponse = new ChatAsynResponse();
            response.chatAsynResponse.chatType = CHAT_Type.ARMY_;
            response.chatAsynResponse.chatInfo = info;
            foreach (Account member in guild.members)
            {
                if (member.session != null)
                {
                    member.session.push(MSG.ChatAsyn, response);
                }
            }
        }

        /// <summary>
        /// Posts a red packet of that kind (no payment here) and pushes it.
        /// </summary>
        public ChatInfo sendRed(Guild guild, Account from, int kind)
        {
            ChatInfo info = postArmyChat(guild, from, CHAT_INFO_TYPE.RED_BAG, string.Empty, false);
            info.red = new CommonArmyRed();
            info.red.money = RED_KINDS[kind][1];
            info.red.redNum = RED_KINDS[kind][2];
            guild.redLogs[info.id] = new List<CommonArmyRedLog>();
            pushArmyChat(guild, info);
            return info;
        }

        /// <summary>
        /// Posts a help request for the goods of that ArmyGoodBaseVo row and pushes it.
        /// </summary>
        public ChatInfo postArmyRequest(Guild guild, Account from, int goodId)
        {
            ChatInfo info = postArmyChat(guild, from, CHAT_INFO_TYPE.ARMY_REQUEST, string.Empty, false);
            info.armyRequest = new CommonArmyRequest();
            info.armyRequest.goodId = goodId;
            from.requestUnix = info.dateline;
            pushArmyChat(guild, info);
            return info;
        }
    }
}
