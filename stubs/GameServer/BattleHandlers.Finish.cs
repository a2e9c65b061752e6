// Stand-in game/battle server: the battle server's part of a battle's end.
using System.Net;
using System.Threading;
using protocol;

namespace GameServer
{
    public static partial class BattleHandlers
    {
        /// <summary>
        /// A player's result of its battle (every player's record, as its client counted them):
        /// handed to the game server, which rewards the player and pushes BattleEnd. The world is
        /// taken on another thread: game handlers lock the world before the battles (the battle's
        /// id, mode and map never change, so they are read without its lock).
        /// </summary>
        private static void battleFinish(BattleService service, IPEndPoint from, Message msg)
        {
            BattleFinishRequest request = msg.request.battleFinishRequest;
            Battle battle = playerBattle(service, request.battleId, msg.uid);
            if (battle == null)
            {
                return;
            }
            string uid = msg.uid;
            ThreadPool.QueueUserWorkItem(state =>
            {
                lock (service.world)
                {
                    service.world.battleEnd(battle, uid, request.battleRecordUserList);
                }
            });
        }
    }
}
