using System;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Lobby chat, private chat, friends and team invites; the other player is played over the
/// protocol (Peer) or through the server's state.
/// </summary>
public class SocialTests
{
    /// <summary>A second client on the stand-in server, logged in as ptid.</summary>
    private class Peer : IDisposable
    {
        private readonly TcpClient client;
        private int seq;
        public readonly string uid;

        public Peer(GameRun run, string ptid)
        {
            client = new TcpClient("127.0.0.1", run.game.port);
            client.GetStream().ReadTimeout = 5000;
            Request request = new Request();
            request.loginRequest = new LoginRequest();
            request.loginRequest.ptid = ptid;
            uid = send(MSG.Login, request).response.loginResponse.uid;
        }

        /// <summary>Sends a request and returns its reply, skipping pushes.</summary>
        public Message send(MSG type, Request request)
        {
            Message msg = new Message();
            msg.type = type;
            msg.seq = ++seq;
            msg.request = request;
            byte[] frame = Frames.pack(msg);
            client.GetStream().Write(frame, 0, frame.Length);
            return next(type);
        }

        /// <summary>The next message of that type (reply or push).</summary>
        public Message next(MSG type)
        {
            Message msg;
            while ((msg = Frames.read(client.GetStream())).type != type)
            {
            }
            return msg;
        }

        public void Dispose()
        {
            client.Close();
        }
    }

    private static Account me(GameRun run)
    {
        return run.world.accountOfUid(Model.userVo.uid);
    }

    private static string text(GameRun run, string path)
    {
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    /// <summary>The "grid/item[i]" path of the grid row whose label childName reads the text.</summary>
    private static string row(GameRun run, string grid, string childName, string label)
    {
        int i = -1;
        until(run, () => (i = Array.FindIndex(run.waitFor(grid).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray(),
            t => t.Find(childName).GetComponent<UILabel>().text.Contains(label))) >= 0, label + " is not in " + grid);
        return grid + "/item[" + i + "]";
    }

    private static void until(GameRun run, Func<bool> condition, string what)
    {
        Assert.True(run.player.RunUntil(condition, 5), what + "; screen:\n" + run.player.Screen());
    }

    [Fact]
    public void LobbyChatSendsWaitsOutCooldownBlowsHornAndBlocksFromMenu()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            row(run, "infoGrid", "labContent", "Anyone up for a match?");
            run.player.Run("type indexSceneChatPanel/inputInfo/inputInfo hi all");
            until(run, () => run.player.Screen().Contains("\"hi all\""), "own message shown");
            Assert.Equal("3秒后可再次发送", text(run, "indexSceneChatPanel/inputInfo/inputInfo/label"));
            run.player.Run("type indexSceneChatPanel/inputInfo/inputInfo too fast");
            Assert.Equal("发言太快了，请稍后再发", text(run, "ErrorcodeTipView/labTip"));
            run.player.RunFor(3.2f);
            Assert.Equal("点击输入聊天内容", text(run, "indexSceneChatPanel/inputInfo/inputInfo/label"));
            Assert.DoesNotContain(run.world.worldChat, c => c.text == "too fast");

            run.player.Run("click btnHorn");
            run.player.Run("type indexSceneHornPanel/inputInfo/inputInfo big news");
            run.player.Run("click indexSceneHornPanel/btnSend");
            until(run, () => Model.userVo.commonUser.diam == 90, "horn paid");
            Assert.Contains("big news", text(run, "indexSceneBroadNormalPanel/info/tweenPosition/labContent"));
            Assert.Equal("big news", text(run, "indexSceneChatHornItem/labContent"));

            run.player.Run("click btnUp");
            run.waitFor("indexSceneChatPanel/info/btnDown");

            run.player.Run("click " + row(run, "infoGrid", "labContent", "Anyone up for a match?") + "/bg");
            run.player.Run("click " + row(run, "tipGrid", "labName", "屏蔽"));
            until(run, () => !run.player.Screen().Contains("Anyone up for a match?"), "Rival's line hidden");
            Assert.Equal(new[] { run.world.accounts.First(a => a.user.name == "Rival").uid }, me(run).blackList);
        }
    }
}
