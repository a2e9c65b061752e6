// Stand-in game/battle server: the battle server's message table and handlers.
using System;
using System.Collections.Generic;
using System.Net;
using protocol;

namespace GameServer
{
    /// <summary>
    /// One small handler per message type. Players are known by the uid their messages carry;
    /// every message refreshes the player's endpoint, so a client that reconnects from a new port
    /// is found again.
    /// </summary>
    public static partial class BattleHandlers
    {
        public delegate void Handler(BattleService service, IPEndPoint from, Message msg);

        public static readonly Dictionary<MSG, Handler> table = new Dictionary<MSG, Handler>
        {
            { MSG.BattleLogin, battleLogin },
            { MSG.BattleLoading, battleLoading },
            { MSG.BattleSync, battleSync },
            { MSG.BattleFrameList, battleFrameList },
            { MSG.BattleHeartbeat, battleHeartbeat },
            { MSG.BattleFinish, battleFinish },
            { MSG.BattleReLogin, battleReLogin },
        };

        /// <summary>
        /// A player of a battle the game server made joins it and is told its status (LOADING
        /// with everyone's percent, or BEGIN). A battle the server does not have is answered
        /// with an empty BattleEnd.
        /// </summary>
        private static void battleLogin(BattleService service, IPEndPoint from, Message msg)
        {
            long battleId = msg.request.battleLoginRequest.battleId;
            Battle battle = playerBattle(service, battleId, msg.uid);
            if (battle == null)
            {
                Console.WriteLine("battle: {0} asked for battle {1}, not its own", msg.uid, battleId);
                service.push(MSG.BattleEnd, null, from);
                return;
            }
            battle.join(msg.uid, from, service.time);
            Console.WriteLine("battle: {0} joined battle {1}", msg.uid, battleId);
            service.reply(msg, new Response(), from);
            Response response = new Response();
            response.battleStatusResponse = battle.statusResponse();
            service.push(MSG.BattleStatus, response, from);
        }

        /// <summary>
        /// A player's loading percent, relayed to every player; when all have loaded the battle
        /// begins: everyone gets BEGIN with its duration and start time.
        /// </summary>
        private static void battleLoading(BattleService service, IPEndPoint from, Message msg)
        {
            Battle battle = null;
            foreach (Battle each in service.battles.Values)
            {
                if (each.uid2Player.ContainsKey(msg.uid) && each.status == BATTLE_STATUS.LOADING)
                {
                    battle = each;
                }
            }
            if (battle == null)
            {
                return;
            }
            battle.join(msg.uid, from, service.time);
            battle.uid2Player[msg.uid].percent = msg.request.battleLoadingRequest.percent;
            Response loading = new Response();
            loading.battleLoadingResponse = new BattleLoadingResponse();
            loading.battleLoadingResponse.uid = msg.uid;
            loading.battleLoadingResponse.percent = msg.request.battleLoadingRequest.percent;
            service.pushAll(battle, MSG.BattleLoading, loading);
            if (battle.tryBegin())
            {
                Console.WriteLine("battle: battle {0} begins", battle.battleId);
                Response begin = new Response();
                begin.battleStatusResponse = battle.statusResponse();
                service.pushAll(battle, MSG.BattleStatus, begin);
            }
        }

        /// <summary>
        /// A player's inputs, relayed to everyone in the next frame.
        /// </summary>
        private static void battleSync(BattleService service, IPEndPoint from, Message msg)
        {
            Battle battle = playerBattle(service, msg.request.battleSyncRequest.battleId, msg.uid);
            if (battle != null)
            {
                battle.join(msg.uid, from, service.time);
                battle.addInputs(msg.request.battleSyncRequest.msgs);
            }
        }

        /// <summary>
        /// Frames from startFrameId on, at most limit of them; isEnd once the newest is included.
        /// </summary>
        private static void battleFrameList(BattleService service, IPEndPoint from, Message msg)
        {
            BattleFrameListRequest request = msg.request.battleFrameListRequest;
            Battle battle = playerBattle(service, request.battleId, msg.uid);
            if (battle == null)
            {
                return;
            }
            battle.join(msg.uid, from, service.time);
            BattleFrameListResponse list = new BattleFrameListResponse();
            int first = Math.Max(request.startFrameId, 1);
            int last = Math.Min(first + request.limit - 1, battle.frames.Count);
            for (int frameId = first; frameId <= last; frameId++)
            {
                list.frameList.Add(battle.frames[frameId - 1]);
            }
            list.isEnd = last >= battle.frames.Count;
            Response response = new Response();
            response.battleFrameListResponse = list;
            service.reply(msg, response, from);
        }

        /// <summary>
        /// Carries no battle id: refreshes the sender in every battle it is in.
        /// </summary>
        private static void battleHeartbeat(BattleService service, IPEndPoint from, Message msg)
        {
            foreach (Battle battle in service.battles.Values)
            {
                if (battle.uid2Player.ContainsKey(msg.uid))
                {
                    battle.join(msg.uid, from, service.time);
                }
            }
        }

        /// <summary>
        /// The battle, if the sender is one of its players.
        /// </summary>
        private static Battle playerBattle(BattleService service, long battleId, string uid)
        {
            Battle battle;
            if (service.battles.TryGetValue(battleId, out battle) && battle.uid2Player.ContainsKey(uid))
            {
                return battle;
            }
            return null;
        }
    }
}
