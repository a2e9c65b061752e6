// Stand-in game/battle server: what the start (login, names) asks of every account.
namespace GameServer
{
    public partial class World
    {
        /// <summary>
        /// True when an account other than the asking one has that name.
        /// </summary>
        public bool nameTaken(string name, Account asking)
        {
            foreach (Account account in ptid2Account.Values)
            {
                if (account != asking && account.user.name == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
