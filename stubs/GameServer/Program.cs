// Stand-in game/battle server: starts the game server (TCP), the battle server (UDP) and the partner
// build's web service (HTTP) on 127.0.0.1.
using System;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// dotnet run --project stubs/GameServer -- [gamePort] [battlePort] [webPort]   (defaults 9100,
    /// 9101 and gamePort + 2; 0 takes a free port). Prints one line once all listen. Standard input
    /// takes commands, one a line: "notice TEXT" posts a system broadcast to everyone online;
    /// "quit" stops.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int gamePort = args.Length > 0 ? int.Parse(args[0]) : 9100;
            int battlePort = args.Length > 1 ? int.Parse(args[1]) : 9101;
            World world = new World();
            GameService game = new GameService(world, gamePort);
            game.start();
            BattleService battle = new BattleService(world, battlePort);
            world.battleService = battle;
            battle.start();
            WebService web = new WebService(world, game, args.Length > 2 ? int.Parse(args[2]) : gamePort == 0 ? 0 : gamePort + 2);
            web.start();
            Console.WriteLine("GameServer listening: game tcp 127.0.0.1:{0}, battle udp 127.0.0.1:{1}, web http 127.0.0.1:{2}", game.port, battle.port, web.port);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                {
                    return;
                }
                if (line.StartsWith("notice "))
                {
                    lock (world)
                    {
                        world.broadcast(line.Substring("notice ".Length));
                    }
                }
                else if (line.Length > 0)
                {
                    Console.WriteLine("commands: notice TEXT | quit");
                }
            }
            // No more input (started in the background): serve until killed.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
