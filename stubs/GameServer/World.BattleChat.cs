// Stand-in game/battle server: chat inside a battle.
using System.Linq;
using protocol;

namespace GameServer
{
    public partial class World
    {
        /// <summary>
        /// An emote or phrase ("0_index" / "1_index") goes to every player of the sender's battle,
        /// the sender included.
        /// </summary>
        public void postBattleChat(Account from, string text)
        {
            if (from.battleId == 0)
            {
                return;
            }
            ChatInfo info = newChatInfo(from, text, HORN_Type.NORMAL);
            foreach (Account account in accounts.Where(a => a.battleId == from.battleId))
            {
                pushChat(account, CHAT_Type.BATTLEING_, info);
            }
        }
    }
}
