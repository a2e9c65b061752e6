/*
 * Runs tool and diagnostic scenes and checks what they write, show or send. The protocol
 * generators are pointed, through a static scriptPath, at a fresh temporary folder, and the test
 * reads the files they produce. The HTTP tests answer the game from an HttpListener on the
 * loopback address. resourceUpdate also swaps Application.dataPath for a temporary game folder and
 * rewrites login.json to use its server, restoring dataPath in finally. Each boot creates its own
 * PlayerHost, and each test resets it.
 */
using System.Collections.Generic;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

public class DevToolTests
{
    static PlayerHost boot(string scene)
    {
        PlayerHost player = new PlayerHost();
        player.Boot(null, scene);
        player.RunFor(0.1f);
        return player;
    }

    [Fact]
    public void AutoProtocolWritesRqstBuildersLikeTheExistingOnes()
    {
        // A new GUID folder per run means no output left from an earlier run can satisfy the
        // asserts; the trailing slash lets folder + "Protocol/..." form a valid path.
        string folder = Path.Combine(Path.GetTempPath(), "autoprotocol-" + System.Guid.NewGuid().ToString("N")) + "/";
        AutoCs.scriptPath = folder;
        // The file is read only after Reset, so the generator must write it during the boot and
        // the 0.1 s of play that follows.
        boot("AutoProtocol").Reset();
        string written = File.ReadAllText(folder + "Protocol/ArmyJoinRqst.cs");
        Assert.Contains("public class ArmyJoinRqst : BaseRqst", written);
        Assert.Contains("public ArmyJoinRqst(int armyId) : base(MSG.ArmyJoin)", written);
        Assert.Contains(".armyId = armyId;", written);
        Assert.Contains("request.armyJoinRequest = ", written);
    }

    [Fact]
    public void KeyTestShowsHeldAndPressedKeys()
    {
        PlayerHost player = boot("KeyTest");
        player.Run("keydown A");
        player.RunFor(0.1f);
        // A key held for 0.1 s must show "getkey", and a single press of another key must show
        // "anykeydown".
        Assert.Contains("\"getkey\"", player.Screen());
        player.Run("keyup A");
        player.Run("key B");
        player.RunFor(0.05f);
        Assert.Contains("\"anykeydown\"", player.Screen());
        player.Reset();
    }

    [Fact]
    public void StateTestGuiButtonCyclesItsStates()
    {
        PlayerHost player = boot("StateTest");
        // Run returns the log text of the action, which includes the button's click message.
        Assert.Contains("clicked GUI button test", player.Run("click test"));
        Assert.Contains("[normal]", player.Screen());
        player.Run("click test");
        Assert.Contains("[selected]", player.Screen());
        Assert.DoesNotContain("[normal]", player.Screen());
        player.Reset();
    }

    /// <summary>
    /// Throws on every frame, giving LogCollector one exception that repeats many times, so that
    /// its once-only rule is tested.
    /// </summary>
    class ThrowsInUpdate : MonoBehaviour
    {
        void Update()
        {
            throw new System.InvalidOperationException("thrown in Update");
        }
    }

    [Fact]
    public void LogCollectorSendsEachErrorOnceAsClientError()
    {
        // A username that is not a number: the FormatException before login is sent after it.
        using (GameRun run = new GameRun("player9").toLobby())
        {
            // The thrower keeps throwing for the rest of the test, yet only one report of it may
            // reach the server.
            new GameObject("thrower").AddComponent<ThrowsInUpdate>();
            // The same message is logged twice to check that duplicates are dropped.
            for (int i = 0; i < 2; i++)
            {
                Debug.LogError("test failure one");
            }
            Debug.LogError("test failure two");
            // The test waits for "two" because it is logged last, then runs 0.5 s more so that any
            // duplicate reports arrive before the counts are taken.
            Assert.True(run.player.RunUntil(() => run.world.clientErrors.Exists(e => e.Contains("test failure two")), 5));
            run.player.RunFor(0.5f);
            Assert.Single(run.world.clientErrors.FindAll(e => e.Contains("test failure one")));
            Assert.Single(run.world.clientErrors.FindAll(e => e.Contains("thrown in Update")));
            Assert.Single(run.world.clientErrors.FindAll(e => e.Contains("FormatException")));
        }
    }

    [Fact]
    public void GenProtocolWritesTheSameBuilders()
    {
        string folder = Path.Combine(Path.GetTempPath(), "genprotocol-" + System.Guid.NewGuid().ToString("N")) + "/";
        GenCs.scriptPath = folder;
        boot("GenProtocol").Reset();
        Assert.Contains("public ArmyJoinRqst(int armyId) : base(MSG.ArmyJoin)", File.ReadAllText(folder + "Protocol/ArmyJoinRqst.cs"));
    }

    [Fact]
    public void HttpTestShowsTheDownloadedImage()
    {
        // A PNG's signature and header: 3 x 2 pixels.
        byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0, 0, 0, 0, 0 };
        System.Net.HttpListener server = new System.Net.HttpListener();
        server.Prefixes.Add("http://127.0.0.1:9180/");
        server.Start();
        // BeginGetContext is registered once, so the listener answers only the first request it
        // gets.
        server.BeginGetContext(result =>
        {
            System.Net.HttpListenerContext context = server.EndGetContext(result);
            context.Response.OutputStream.Write(png, 0, png.Length);
            context.Response.Close();
        }, null);
        try
        {
            PlayerHost player = boot("HttpTest");
            player.RunUntil(() => player.Find("tex").GetComponent<UITexture>().mainTexture != null, 5);
            Assert.Equal(3, player.Find("tex").GetComponent<UITexture>().mainTexture.width);
            player.Reset();
        }
        finally
        {
            // Stopping in finally frees port 9180 even when an assert fails.
            server.Stop();
        }
    }

    [Fact]
    public void ResourceUpdateDownloadsWhatChangedThenNothing()
    {
        // The config maps tipA.prefab to its folder and version; files is keyed by the exact
        // request path that the server receives.
        Dictionary<string, string> files = new Dictionary<string, string> {
            { "/config/1/config_wd.json", "{\"tipA.prefab\":{\"path\":\"wd/prefabs/\",\"ver\":\"2\"}}" },
            { "/reswd/wd/prefabs/tipA.prefab", "tipA TipA" } };
        System.Collections.Concurrent.ConcurrentQueue<string> requests = new System.Collections.Concurrent.ConcurrentQueue<string>();
        string folder = resourceUpdate(2, path =>
        {
            requests.Enqueue(path);
            return (200, files[path]);
        });
        Assert.Equal("tipA TipA", File.ReadAllText(folder + "/res/prefabs/tipA.prefab"));
        Assert.Equal(files["/config/1/config_wd.json"], File.ReadAllText(folder + "/config_wd.json"));
        // The first run fetches the config and then the prefab; the second run fetches only the
        // config, because the saved version already matches.
        Assert.Equal(new[] { "/config/1/config_wd.json", "/reswd/wd/prefabs/tipA.prefab", "/config/1/config_wd.json" }, requests);
    }

    [Fact]
    public void ResourceUpdateRetriesAFailedDownloadAndEndsOnAMissingFile()
    {
        // Each path fails once (503); tipB.prefab is missing (404), so the version file is not written.
        Dictionary<string, string> files = new Dictionary<string, string> {
            { "/config/1/config_wd.json", "{\"tipA.prefab\":{\"path\":\"wd/prefabs/\",\"ver\":\"2\"},\"tipB.prefab\":{\"path\":\"wd/prefabs/\",\"ver\":\"1\"}}" },
            { "/reswd/wd/prefabs/tipA.prefab", "tipA TipA" } };
        HashSet<string> tried = new HashSet<string>();
        // HashSet.Add returns true only the first time, so the first request for each path gets
        // 503 and the retry gets 200, or 404 for tipB.
        string folder = resourceUpdate(1, path => tried.Add(path) ? (503, "") : files.ContainsKey(path) ? (200, files[path]) : (404, ""));
        Assert.Equal("tipA TipA", File.ReadAllText(folder + "/res/prefabs/tipA.prefab"));
        // The prefab fetched before the failure stays on disk, while the saved config file is left
        // empty.
        Assert.Equal("", File.ReadAllText(folder + "/config_wd.json"));
    }

    // Runs the ResourceUpdate scene `runs` times in a temporary game folder (linking res/ and stubs/;
    // the update writes beside it) against a local web server whose answer to a path serve gives.
    // Returns the folder.
    static string resourceUpdate(int runs, System.Func<string, (int, string)> serve)
    {
        // The real dataPath is kept so that finally can restore it for the tests that follow.
        string checkout = Application.dataPath;
        string folder = Path.Combine(Path.GetTempPath(), "resupd-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder + "/game");
        // Symbolic links give the temporary game the checkout's res and stubs without copying
        // them; only downloaded files land in the temporary folder.
        Directory.CreateSymbolicLink(folder + "/game/res", checkout + "/res");
        Directory.CreateSymbolicLink(folder + "/game/stubs", checkout + "/stubs");
        // Binding to port 0 asks the operating system for a free port, and the listener is stopped
        // at once so that HttpListener can take that port.
        System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        free.Start();
        int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        System.Net.HttpListener server = new System.Net.HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        System.Threading.Tasks.Task.Run(() =>
        {
            // Serves one request at a time until server.Stop makes GetContext throw, which ends
            // the task.
            while (true)
            {
                System.Net.HttpListenerContext context = server.GetContext();
                (int status, string body) = serve(context.Request.Url.AbsolutePath);
                context.Response.StatusCode = status;
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });
        string login = folder + "/login.json";
        // The copied login settings get the local server's port added to their web address, and
        // every "9100" in them becomes "9".
        File.WriteAllText(login, File.ReadAllText(checkout + "/stubs/Player/login.json")
            .Replace("http://127.0.0.1/", "http://127.0.0.1:" + port + "/").Replace("9100", "9"));
        Application.dataPath = folder + "/game";
        try
        {
            for (int run = 0; run < runs; run++)
            {
                // The static flag is cleared before each run so that the wait below sees this run
                // finish, not an earlier one.
                Model.resourceUpdated = false;
                PlayerHost player = new PlayerHost();
                player.Boot(login, "ResourceUpdate");
                Assert.True(player.RunUntil(() => Model.resourceUpdated, 5));
                // Each host is reset before the next run boots a new one.
                player.Reset();
            }
        }
        finally
        {
            Application.dataPath = checkout;
            server.Stop();
        }
        return folder;
    }
}
