// Stand-in game/battle server: one player's state, kept in memory for the server's life.
using System.Collections.Generic;
using protocol;

namespace GameServer
{
    /// <summary>
    /// The state is held in the protocol's own classes, so handlers answer with it as it stands.
    /// The ids seeded here (hero 1, its first skin 1, head image 1 = that skin's avatar, rank 1)
    /// must be rows of the base tables.
    /// </summary>
    public partial class Account
    {
        public readonly string ptid;
        public readonly string uid;
        public readonly CommonUser user = new CommonUser();
        public readonly CommonArenaUser arenaUser = new CommonArenaUser();
        public readonly CommonFirstRecharge firstRecharge = new CommonFirstRecharge();
        public readonly List<CommonHero> heroes = new List<CommonHero>();
        public readonly List<CommonSkin> skins = new List<CommonSkin>();
        // Tool bar slots (the battle's four carried-tool keys): a tool id, or 0 for an empty slot.
        public readonly List<int> toolGrids = new List<int> { 0, 0, 0, 0 };
        public readonly List<CommonNotice> notices = new List<CommonNotice>();
        public int curHeroId;
        public int nameSetCount;
        // CmEnum: 0 under age, 1 adult.
        public int cm;

        /// <summary>
        /// The connection the account is logged in on, or null when offline.
        /// </summary>
        public Session session;
        private long onlineSeconds;
        private long onlineSince;

        /// <summary>
        /// A new player: level 1, no VIP, hero 1 in its first skin.
        /// </summary>
        public Account(string ptid, string uid, string name)
        {
            this.ptid = ptid;
            this.uid = uid;
            user.name = name;
            user.level = 1;
            user.coin = 1000;
            user.diam = 100;
            user.headImage = 1;
            arenaUser.MaxRankId = 1;

            CommonHero hero = new CommonHero();
            hero.HeroId = 1;
            hero.SkinId = 1;
            heroes.Add(hero);
            CommonSkin skin = new CommonSkin();
            skin.SkinId = 1;
            skin.IsBuy = true;
            skins.Add(skin);
            curHeroId = hero.HeroId;
        }

        public void attach(Session session)
        {
            this.session = session;
            session.account = this;
            onlineSince = World.now();
        }

        public void detach()
        {
            onlineSeconds += World.now() - onlineSince;
            session.account = null;
            session = null;
        }

        /// <summary>
        /// Seconds online over all sessions, the current one included.
        /// </summary>
        public int onlineDuration()
        {
            return (int)(onlineSeconds + (session != null ? World.now() - onlineSince : 0));
        }
    }
}
