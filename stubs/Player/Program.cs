// Stand-in for the Unity player and the web page hosting it, as a console program:
//   dotnet run --project stubs/Player -- [--login FILE] [--scene NAME] [--build FILE]
// boots the game (PlayerHost), runs 60 frames a second of real time and, between two frames, at most
// one command from standard input (read on its own thread; when it ends, the queued commands finish
// first). Each command is echoed as "> command", then its output is printed in one piece; the game's
// Debug.Log lines go to standard output as they come.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string login = null;
            string scene = null;
            string build = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--login" && i + 1 < args.Length)
                {
                    login = args[++i];
                }
                else if (args[i] == "--scene" && i + 1 < args.Length)
                {
                    scene = args[++i];
                }
                else if (args[i] == "--build" && i + 1 < args.Length)
                {
                    build = args[++i];
                }
                else
                {
                    Console.Error.WriteLine("usage: dotnet run --project stubs/Player -- [--login FILE] [--scene NAME] [--build FILE]");
                    return 2;
                }
            }

            // Lines as they are typed; null once standard input ends.
            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.Add(null);
            });
            reader.IsBackground = true;

            PlayerHost host = new PlayerHost();
            host.realTime = true;
            try
            {
                host.Boot(login, scene, build);
            }
            catch (System.IO.IOException e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            reader.Start();
            while (!host.quitRequested)
            {
                string line;
                if (lines.TryTake(out line))
                {
                    if (line == null)
                    {
                        break;
                    }
                    if (line.Trim().Length > 0)
                    {
                        // The command line first, so the game's log lines it causes come after it.
                        Console.Out.WriteLine("> " + line.Trim());
                        Console.Out.WriteLine(host.Run(line));
                        Console.Out.Flush();
                    }
                }
                if (!host.quitRequested)
                {
                    host.Step();
                }
            }
            // The game's socket threads must not keep the process.
            Environment.Exit(0);
            return 0;
        }
    }
}
