// Stand-in game/battle server: the game server's message table.
using System.Collections.Generic;
using protocol;

namespace GameServer
{
    /// <summary>
    /// One small handler per message type, grouped by area in the GameHandlers.*.cs files. A
    /// handler answers with session.reply (or not at all, for reports the client expects no answer
    /// to) and may push to other sessions through the world.
    /// </summary>
    public static partial class GameHandlers
    {
        public delegate void Handler(World world, Session session, Message msg);

        public static readonly Dictionary<MSG, Handler> table = new Dictionary<MSG, Handler>
        {
            { MSG.Login, login },
            { MSG.Heartbeat, heartbeat },
            { MSG.OnlineDuration, onlineDuration },
            { MSG.NameSet, nameSet },
            { MSG.FCMSet, fcmSet },
            { MSG.ClientError, clientError },
        };
    }
}
