// Stand-in game/battle server: the game server's part of a battle under way.
using System;
using protocol;

namespace GameServer
{
    public static partial class GameHandlers
    {
        /// <summary>
        /// The client's link quality report at the end of a battle; nothing is answered.
        /// </summary>
        private static void battleDelay(World world, Session session, Message msg)
        {
            BattleDelayRequest request = msg.request.battleDelayRequest;
            Console.WriteLine("game: {0} battle link {1}: {2} frames, {3}/{4}/{5} late", session.account.uid, request.host,
                request.HeartBeatNum, request.DelayNum1, request.DelayNum2, request.DelayNum3);
        }
    }
}
