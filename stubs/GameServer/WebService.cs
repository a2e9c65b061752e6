// Stand-in game/battle server: the partner build's web service, HTTP on 127.0.0.1 (the login
// parameters of a partner account and the server list, which OperateLogin asks for).
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// GET /login?openid=ID&amp;channel=N: the login parameters naming this game server and the
    /// account (an openid that is not a number, as the partner's ids are, is refused with 403).
    /// GET /server_list/...: this game server.
    /// </summary>
    public class WebService
    {
        private readonly World world;
        private readonly GameService game;
        private readonly HttpListener listener = new HttpListener();
        public readonly int port;

        public WebService(World world, GameService game, int port)
        {
            this.world = world;
            this.game = game;
            if (port == 0)
            {
                // HttpListener takes no port 0: a free one is asked of the system.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            this.port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void start()
        {
            listener.Start();
            Thread thread = new Thread(serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void stop()
        {
            listener.Close();
        }

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string path = context.Request.Url.AbsolutePath;
                string openid = context.Request.QueryString["openid"] ?? string.Empty;
                object answer = null;
                if (path == "/login" && openid.Length > 0 && openid.All(char.IsDigit))
                {
                    answer = loginParams(openid, int.Parse(context.Request.QueryString["channel"] ?? "0"));
                }
                else if (path == "/server_list/")
                {
                    answer = new { last_server = 1, server_list = new[] { server() } };
                }
                context.Response.StatusCode = answer != null ? 200 : path == "/login" ? 403 : 404;
                Console.WriteLine("web: GET {0} -> {1}", context.Request.Url.PathAndQuery, context.Response.StatusCode);
                byte[] body = Encoding.UTF8.GetBytes(answer != null ? JsonSerializer.Serialize(answer) : string.Empty);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        // This game server, as a server list row.
        private object server()
        {
            return new { server_id = 1, name = "1", ip = "127.0.0.1", port = game.port, is_open = 1 };
        }

        // The account's name and real-name state where it has played (a new one: not registered).
        private object loginParams(string openid, int channel)
        {
            lock (world)
            {
                Account account = world.accounts.FirstOrDefault(a => a.ptid == openid);
                return new
                {
                    banshu = 0,
                    channel = channel,
                    configurl = string.Empty,
                    server = server(),
                    platformParams = new { openid = openid, username = openid, serverid = "1", account = account != null ? account.user.name : openid, cm = account != null ? account.cm : 0 },
                };
            }
        }
    }
}
