// Stand-in game/battle server: one client's TCP connection to the game server.
using System;
using System.IO;
using System.Net.Sockets;
using protocol;

namespace GameServer
{
    public class Session
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly object sendLock = new object();
        private volatile bool closed;

        /// <summary>
        /// The account logged in on this connection; null before Login and after a kick. Guarded by
        /// the world lock.
        /// </summary>
        public Account account;

        public Session(TcpClient client)
        {
            this.client = client;
            client.NoDelay = true;
            stream = client.GetStream();
        }

        /// <summary>
        /// Reads frames until the connection ends, handing each Message to the service, then
        /// reports the end once.
        /// </summary>
        public void run(GameService service)
        {
            try
            {
                Message msg;
                while ((msg = Frames.read(stream)) != null)
                {
                    service.dispatch(this, msg);
                }
            }
            catch (Exception e)
            {
                if (!closed && !(e is IOException))
                {
                    Console.WriteLine("game: connection dropped: " + e.Message);
                }
            }
            close();
            service.onClosed(this);
        }

        /// <summary>
        /// Answers a request: same type and seq, the given response.
        /// </summary>
        public void reply(Message request, Response response)
        {
            Message msg = new Message();
            msg.type = request.type;
            msg.seq = request.seq;
            msg.response = response;
            send(msg);
        }

        /// <summary>
        /// A message the client gets without asking.
        /// </summary>
        public void push(MSG type, Response response)
        {
            Message msg = new Message();
            msg.type = type;
            msg.response = response;
            send(msg);
        }

        private void send(Message msg)
        {
            if (account != null)
            {
                msg.uid = account.uid;
            }
            byte[] frame = Frames.pack(msg);
            lock (sendLock)
            {
                if (closed)
                {
                    return;
                }
                try
                {
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                    close();
                }
            }
        }

        public void close()
        {
            closed = true;
            client.Close();
        }
    }
}
