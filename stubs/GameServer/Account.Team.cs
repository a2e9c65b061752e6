// Stand-in game/battle server: a player's team and battle.
using protocol;

namespace GameServer
{
    public partial class Account
    {
        // The team (prepare room) the player is in, or null.
        public Team team;
        // The battle the player was last matched into; 0 before the first.
        public long battleId;

        /// <summary>
        /// The player as the prepare room and the battle show them: name, head, level, rank, the
        /// current hero in its skin, the tool bar, the decorations.
        /// </summary>
        public BattleData battleData()
        {
            BattleData data = new BattleData();
            data.name = user.name;
            data.headImage = user.headImage;
            data.headBoxId = user.headBoxId;
            data.vipLevel = user.vipLevel;
            data.level = user.level;
            data.maxRankId = arenaUser.MaxRankId;
            data.maxRankScore = arenaUser.MaxRankScore;
            data.heroId = curHeroId;
            data.skinId = heroes.Find(h => h.HeroId == curHeroId).SkinId;
            data.toolGridList.AddRange(toolGrids);
            World.addDecorSkins(data, decorSkins);
            return data;
        }
    }
}
