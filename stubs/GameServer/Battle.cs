// Stand-in game/battle server: one battle on the battle server.
using System.Collections.Generic;
using System.Net;
using protocol;

namespace GameServer
{
    /// <summary>
    /// The players' endpoints, the inputs sent since the last frame, and every frame made so far
    /// (frame ids count from 1), kept for BattleFrameList. Used under the battle service's lock.
    /// </summary>
    public class Battle
    {
        public readonly long battleId;
        public readonly Dictionary<string, BattlePlayer> uid2Player = new Dictionary<string, BattlePlayer>();
        private readonly List<BattleMsg> inputs = new List<BattleMsg>();
        public readonly List<BattleSyncResponse> frames = new List<BattleSyncResponse>();

        public Battle(long battleId)
        {
            this.battleId = battleId;
        }

        public void join(string uid, IPEndPoint endPoint, long time)
        {
            BattlePlayer player;
            if (!uid2Player.TryGetValue(uid, out player))
            {
                player = new BattlePlayer();
                uid2Player.Add(uid, player);
            }
            player.endPoint = endPoint;
            player.lastHeard = time;
        }

        public void addInputs(List<BattleMsg> msgs)
        {
            inputs.AddRange(msgs);
        }

        /// <summary>
        /// Closes the next frame with the inputs collected since the last one (none makes an empty
        /// frame).
        /// </summary>
        public BattleSyncResponse nextFrame()
        {
            BattleSyncResponse frame = new BattleSyncResponse();
            frame.FrameId = frames.Count + 1;
            frame.msgs.AddRange(inputs);
            inputs.Clear();
            frames.Add(frame);
            return frame;
        }
    }

    public class BattlePlayer
    {
        public IPEndPoint endPoint;
        // Stopwatch milliseconds of the last datagram from the player.
        public long lastHeard;
    }
}
