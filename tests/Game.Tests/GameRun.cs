using System;
using System.IO;
using GameServer;
using Player;
using UnityEngine;

/// <summary>
/// One game run for a test: the stand-in servers on free loopback ports and the Player booted in
/// this process with a login file pointing at them. Dispose stops the servers.
/// </summary>
public class GameRun : IDisposable
{
    public readonly World world = new World();
    public readonly GameService game;
    public readonly BattleService battle;
    public readonly WebService web;
    public readonly PlayerHost player = new PlayerHost();
    private readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>partner: the partner build, its web addresses at the server's web service; no page login.</summary>
    public GameRun(string account = "10000001", int banshu = 0, bool serverUp = true, int cm = 1, bool partner = false)
    {
        Directory.CreateDirectory(folder);
        Application.persistentDataPath = folder;
        // The same battle seed each run (the server's start time otherwise): spawns and drops repeat.
        Constant.testStartTime = 4242421;
        game = new GameService(world, 0);
        battle = new BattleService(world, 0);
        world.battleService = battle;
        int port = 9;
        if (serverUp)
        {
            game.start();
            battle.start();
            port = game.port;
        }
        string login = Path.Combine(folder, "login.json");
        File.WriteAllText(login, "{\"banshu\":" + banshu + ",\"channel\":1,\"configurl\":\"\",\"ip\":\"127.0.0.1\",\"port\":" + port
            + ",\"platformParams\":{\"cm\":" + cm + ",\"flag\":\"\",\"serverid\":\"1\",\"site\":\"\",\"time\":0,\"username\":\"" + account + "\",\"account\":\"" + account + "\"}}");
        string build = null;
        if (partner)
        {
            web = new WebService(world, game, 0);
            web.start();
            build = Path.Combine(folder, "build.json");
            File.WriteAllText(build, "{\"operateModel\":1,\"syGameServerWW\":\"http://127.0.0.1:" + web.port + "/login?\",\"syGetServerWW\":\"http://127.0.0.1:" + web.port + "\"}");
        }
        player.Boot(login, null, build);
    }

    /// <summary>Runs frames until the path is active on screen; fails after maxSeconds of game time.</summary>
    public GameObject waitFor(string path, float maxSeconds = 10)
    {
        GameObject found = null;
        string error;
        if (!player.RunUntil(() => (found = player.Find(path, out error)) != null, maxSeconds))
        {
            throw new Exception(path + " did not show; screen:\n" + player.Screen());
        }
        return found;
    }

    /// <summary>Boot -> login screen -> lobby.</summary>
    public GameRun toLobby()
    {
        waitFor("InputIDView/btnSure");
        player.Run("click InputIDView/btnSure");
        waitFor("indexSceneMyUserItem/labName");
        return this;
    }

    public void Dispose()
    {
        player.Reset();
        game.stop();
        battle.stop();
        web?.stop();
    }
}
