// Stand-in game/battle server: one battle on the battle server.
using System;
using System.Collections.Generic;
using System.Net;
using protocol;

namespace GameServer
{
    /// <summary>
    /// Made by the game server's match with its users (robots included); its players are the
    /// users who are not robots. LOADING until every player still there has loaded, then BEGIN
    /// (the frames run from then). Keeps the players' endpoints, the inputs sent since the last
    /// frame, and every frame made so far (frame ids count from 1), kept for BattleFrameList.
    /// Used under the battle service's lock.
    /// </summary>
    public class Battle
    {
        public readonly long battleId;
        // The mode and map matched, kept for the players' battle records.
        public readonly BATTLE_TYPE battleType;
        public readonly int mapId;
        public readonly List<TeamBattleUser> users;
        // Seconds the battle lasts (the mode's BattleTime; a test may shorten it while LOADING).
        public int duration;
        public BATTLE_STATUS status = BATTLE_STATUS.LOADING;
        // Unix milliseconds of BEGIN.
        public long startTime;
        public readonly Dictionary<string, BattlePlayer> uid2Player = new Dictionary<string, BattlePlayer>();
        private readonly List<BattleMsg> inputs = new List<BattleMsg>();
        public readonly List<BattleSyncResponse> frames = new List<BattleSyncResponse>();

        /// <summary>
        /// Every player counts as heard at time: one who never logs in leaves after the silence.
        /// </summary>
        public Battle(long battleId, BATTLE_TYPE battleType, int mapId, List<TeamBattleUser> users, int duration, long time)
        {
            this.battleId = battleId;
            this.battleType = battleType;
            this.mapId = mapId;
            this.users = users;
            this.duration = duration;
            foreach (TeamBattleUser user in users)
            {
                if (!user.isRobot)
                {
                    BattlePlayer player = new BattlePlayer();
                    player.lastHeard = time;
                    uid2Player.Add(user.uid, player);
                }
            }
        }

        /// <summary>
        /// Every user's status and loading percent (robots load at once).
        /// </summary>
        public BattleStatusResponse statusResponse()
        {
            BattleStatusResponse response = new BattleStatusResponse();
            response.status = status;
            response.duration = duration;
            response.startTime = startTime;
            foreach (TeamBattleUser user in users)
            {
                BattleUser battleUser = new BattleUser();
                battleUser.uid = user.uid;
                battleUser.status = status;
                BattlePlayer player;
                battleUser.percent = uid2Player.TryGetValue(user.uid, out player) ? player.percent : 100;
                response.userList.Add(battleUser);
            }
            return response;
        }

        /// <summary>
        /// LOADING -> BEGIN once every player still in the battle has loaded; true when it began.
        /// </summary>
        public bool tryBegin()
        {
            foreach (BattlePlayer player in uid2Player.Values)
            {
                if (player.percent < 100)
                {
                    return false;
                }
            }
            if (status != BATTLE_STATUS.LOADING || uid2Player.Count == 0)
            {
                return false;
            }
            status = BATTLE_STATUS.BEGIN;
            startTime = DateTimeOffset.Now.ToUnixTimeMilliseconds();
            return true;
        }

        /// <summary>
        /// Refreshes a player's endpoint and time.
        /// </summary>
        public void join(string uid, IPEndPoint endPoint, long time)
        {
            BattlePlayer player = uid2Player[uid];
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
        // Null until the player logs in.
        public IPEndPoint endPoint;
        // Loading percent, 100 when loaded.
        public int percent;
        // Stopwatch milliseconds of the last datagram from the player.
        public long lastHeard;
    }
}
