// Stand-in game/battle server: what a player's battles earn over time.
namespace GameServer
{
    public partial class Account
    {
        // Coins earned in battles this week (capped by the VIP level's CoinNum) and the week it
        // counts (days since 1970 / 7).
        public int weekCoin;
        public long coinWeek;
        // Day (days since 1970) of the last battle rewarded: the first battle of a day gets more.
        public long lastBattleDay = -1;
    }
}
