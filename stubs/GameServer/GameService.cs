// Stand-in game/battle server: the game server, TCP on 127.0.0.1.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using protocol;

namespace GameServer
{
    /// <summary>
    /// Accepts connections and hands every Message to its handler in GameHandlers.table. Handlers
    /// run one at a time under the world lock, so they read and change the world freely.
    /// </summary>
    public class GameService
    {
        private readonly World world;
        private readonly TcpListener listener;
        private readonly System.Collections.Generic.List<Session> sessions = new System.Collections.Generic.List<Session>();
        private volatile bool stopped;

        public GameService(World world, int port)
        {
            this.world = world;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void start()
        {
            listener.Start();
            Thread thread = new Thread(acceptLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        private void acceptLoop()
        {
            while (true)
            {
                Session session;
                try
                {
                    session = new Session(listener.AcceptTcpClient());
                }
                catch (SocketException)
                {
                    if (stopped)
                    {
                        return;
                    }
                    // A connection reset before it was taken.
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    // Stopped before the loop came back to Accept.
                    return;
                }
                lock (sessions)
                {
                    sessions.Add(session);
                }
                Thread thread = new Thread(() => session.run(this));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Stops listening and drops every connection, as a server going down does.
        /// </summary>
        public void stop()
        {
            stopped = true;
            listener.Stop();
            lock (sessions)
            {
                foreach (Session session in sessions)
                {
                    session.close();
                }
            }
        }

        public void dispatch(Session session, Message msg)
        {
            GameHandlers.Handler handler;
            if (!GameHandlers.table.TryGetValue(msg.type, out handler))
            {
                Console.WriteLine("game: no handler for " + msg.type);
                return;
            }
            lock (world)
            {
                // Only Login is taken from a connection without an account (new, or kicked).
                if (session.account == null && msg.type != MSG.Login)
                {
                    return;
                }
                try
                {
                    handler(world, session, msg);
                    // The red dots follow what the request changed.
                    if (session.account != null && GameHandlers.setNotices(world, session.account))
                    {
                        world.pushNotice(session.account);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("game: {0} failed: {1}", msg.type, e);
                }
            }
        }

        public void onClosed(Session session)
        {
            lock (world)
            {
                world.logout(session);
            }
        }
    }
}
