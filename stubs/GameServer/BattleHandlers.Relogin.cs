// Stand-in game/battle server: the battle server's part of a reconnect.
using System;
using System.Net;
using protocol;

namespace GameServer
{
    public static partial class BattleHandlers
    {
        /// <summary>
        /// A player back after losing its link: joins again from its new endpoint and is told the
        /// battle's status (BEGIN: the client then asks for the frames it missed). A battle the
        /// server no longer has (over) is answered with error 2000.
        /// </summary>
        private static void battleReLogin(BattleService service, IPEndPoint from, Message msg)
        {
            Battle battle = playerBattle(service, msg.request.battleReLoginRequest.battleId, msg.uid);
            Response response = new Response();
            if (battle == null)
            {
                response.errcode = "2000";
                service.reply(msg, response, from);
                return;
            }
            battle.join(msg.uid, from, service.time);
            Console.WriteLine("battle: {0} back in battle {1}", msg.uid, battle.battleId);
            service.reply(msg, response, from);
            Response status = new Response();
            status.battleStatusResponse = battle.statusResponse();
            service.push(MSG.BattleStatus, status, from);
        }
    }
}
