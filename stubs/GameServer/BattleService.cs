// Stand-in game/battle server: the battle server, UDP on 127.0.0.1, one framed Message a datagram.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using protocol;

namespace GameServer
{
    /// <summary>
    /// Hands each datagram's Message to its handler in BattleHandlers.table, and 30 times a second
    /// sends every player of every battle that has begun the next BattleSync frame, empty or not.
    /// Battles come from the game server's match (addBattle). A player not
    /// heard from for 15 seconds (the client sends BattleHeartbeat every 5) has left; a battle with
    /// no player left ends.
    /// </summary>
    public class BattleService
    {
        private const double framePeriodMs = 1000.0 / 30;
        private const long silenceMs = 15000;

        private readonly UdpClient udp;
        private volatile bool stopped;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        // Everything below is used under lock (battles).
        public readonly Dictionary<long, Battle> battles = new Dictionary<long, Battle>();
        // Battles the game server made, taken into battles by the next handler or frame (under
        // lock (made), so the game server never waits on the battles' lock).
        private readonly List<Battle> made = new List<Battle>();
        // The game server's world, told of each battle's results (BattleFinish -> BattleEnd).
        public readonly World world;

        public BattleService(World world, int port)
        {
            this.world = world;
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        }

        public int port
        {
            get { return ((IPEndPoint)udp.Client.LocalEndPoint).Port; }
        }

        /// <summary>
        /// Milliseconds since the server started.
        /// </summary>
        public long time
        {
            get { return clock.ElapsedMilliseconds; }
        }

        public void stop()
        {
            stopped = true;
            udp.Close();
        }

        public void start()
        {
            Thread receiver = new Thread(receiveLoop);
            receiver.IsBackground = true;
            receiver.Start();
            Thread framer = new Thread(frameLoop);
            framer.IsBackground = true;
            framer.Start();
        }

        private void receiveLoop()
        {
            while (true)
            {
                IPEndPoint from = null;
                Message msg;
                try
                {
                    msg = Frames.read(udp.Receive(ref from));
                }
                catch (SocketException)
                {
                    if (stopped)
                    {
                        return;
                    }
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    // Stopped before the loop came back to Receive.
                    return;
                }
                catch (Exception e)
                {
                    Console.WriteLine("battle: bad datagram from {0}: {1}", from, e.Message);
                    continue;
                }
                if (msg == null)
                {
                    continue;
                }
                BattleHandlers.Handler handler;
                if (!BattleHandlers.table.TryGetValue(msg.type, out handler))
                {
                    Console.WriteLine("battle: no handler for " + msg.type);
                    continue;
                }
                lock (battles)
                {
                    takeMade();
                    try
                    {
                        handler(this, from, msg);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("battle: {0} failed: {1}", msg.type, e);
                    }
                }
            }
        }

        private void frameLoop()
        {
            long count = 0;
            while (!stopped)
            {
                count++;
                long wait = (long)(count * framePeriodMs) - clock.ElapsedMilliseconds;
                if (wait > 0)
                {
                    Thread.Sleep((int)wait);
                }
                lock (battles)
                {
                    takeMade();
                    sendFrames();
                }
            }
        }

        private void sendFrames()
        {
            foreach (Battle battle in new List<Battle>(battles.Values))
            {
                foreach (string uid in new List<string>(battle.uid2Player.Keys))
                {
                    if (time - battle.uid2Player[uid].lastHeard > silenceMs)
                    {
                        battle.uid2Player.Remove(uid);
                        Console.WriteLine("battle: {0} left battle {1}", uid, battle.battleId);
                    }
                }
                if (battle.uid2Player.Count == 0)
                {
                    battles.Remove(battle.battleId);
                    Console.WriteLine("battle: battle {0} ended after frame {1}", battle.battleId, battle.frames.Count);
                    continue;
                }
                // The players left have all loaded (one loading has left).
                if (battle.tryBegin())
                {
                    Response begin = new Response();
                    begin.battleStatusResponse = battle.statusResponse();
                    pushAll(battle, MSG.BattleStatus, begin);
                }
                if (battle.status != BATTLE_STATUS.BEGIN)
                {
                    continue;
                }
                Message msg = new Message();
                msg.type = MSG.BattleSync;
                msg.response = new Response();
                msg.response.battleSyncResponse = battle.nextFrame();
                byte[] datagram = Frames.pack(msg);
                foreach (BattlePlayer player in battle.uid2Player.Values)
                {
                    sendDatagram(datagram, player.endPoint);
                }
            }
        }

        /// <summary>
        /// Hands the battle server a battle the game server's match made.
        /// </summary>
        public void addBattle(Battle battle)
        {
            lock (made)
            {
                made.Add(battle);
            }
        }

        private void takeMade()
        {
            lock (made)
            {
                foreach (Battle battle in made)
                {
                    battles.Add(battle.battleId, battle);
                }
                made.Clear();
            }
        }

        /// <summary>
        /// A message the player gets without asking (a null response: an empty one).
        /// </summary>
        public void push(MSG type, Response response, IPEndPoint to)
        {
            Message msg = new Message();
            msg.type = type;
            msg.response = response;
            sendDatagram(Frames.pack(msg), to);
        }

        /// <summary>
        /// Pushes to every player of the battle who has logged in.
        /// </summary>
        public void pushAll(Battle battle, MSG type, Response response)
        {
            foreach (BattlePlayer player in battle.uid2Player.Values)
            {
                if (player.endPoint != null)
                {
                    push(type, response, player.endPoint);
                }
            }
        }

        /// <summary>
        /// Answers a request: same type and seq, the given response.
        /// </summary>
        public void reply(Message request, Response response, IPEndPoint to)
        {
            Message msg = new Message();
            msg.type = request.type;
            msg.seq = request.seq;
            msg.uid = request.uid;
            msg.response = response;
            sendDatagram(Frames.pack(msg), to);
        }

        private void sendDatagram(byte[] datagram, IPEndPoint to)
        {
            if (to == null)
            {
                // not logged in yet
                return;
            }
            try
            {
                udp.Send(datagram, datagram.Length, to);
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
                // stopped
            }
        }
    }
}
