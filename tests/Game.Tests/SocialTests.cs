/*
 * Drives the lobby's social features end to end through a GameRun. A scripted player clicks and
 * types UI paths while the server's World holds the accounts, chat lines, friend lists and teams.
 * Peer opens a second TCP connection to the same server port, logs in, and sends protocol requests
 * as another player. row and until poll the drawn screen with a five-second limit and dump the
 * whole screen when they fail. Direct writes to run.world from the test are done inside lock
 * (run.world).
 */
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
        /// <summary>
        /// seq is incremented before each send, so the login sent from the constructor carries 1.
        /// </summary>
        private int seq;
        public readonly string uid;

        /// <summary>
        /// Connects to the game port and sets a 5-second read timeout, so a reply that never comes
        /// stops the read instead of hanging. It then logs in as ptid and keeps the uid from the
        /// login reply.
        /// </summary>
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
            // Replies are matched by type, not by seq: the first incoming message of the same type
            // is taken as the answer.
            return next(type);
        }

        /// <summary>The next message of that type (reply or push).</summary>
        public Message next(MSG type)
        {
            Message msg;
            // Every message of another type is read and dropped. The loop itself has no limit;
            // only the stream's read timeout bounds it.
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

    /// <summary>
    /// Looks up the server-side Account that belongs to the uid the client holds in Model.
    /// </summary>
    private static Account me(GameRun run)
    {
        return run.world.accountOfUid(Model.userVo.uid);
    }

    private static string text(GameRun run, string path)
    {
        // waitFor first waits for the path to exist, then the label text is read.
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    /// <summary>The "grid/item[i]" path of the grid row whose label childName reads the text.</summary>
    private static string row(GameRun run, string grid, string childName, string label)
    {
        // i starts at -1 and is set on each poll, so until keeps polling until a row matches. Each
        // poll lists the grid's active children in order and finds the first whose childName label
        // contains label as a substring. The index counts active rows only, and it becomes the
        // bracket index in the returned path.
        int i = -1;
        until(run, () => (i = Array.FindIndex(run.waitFor(grid).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray(),
            t => t.Find(childName).GetComponent<UILabel>().text.Contains(label))) >= 0, label + " is not in " + grid);
        return grid + "/item[" + i + "]";
    }

    private static void until(GameRun run, Func<bool> condition, string what)
    {
        // Every call gives RunUntil five seconds. On failure the message carries the full screen
        // dump.
        Assert.True(run.player.RunUntil(condition, 5), what + "; screen:\n" + run.player.Screen());
    }

    [Fact]
    public void LobbyChatSendsWaitsOutCooldownBlowsHornAndBlocksFromMenu()
    {
        using (GameRun run = new GameRun("21000002").toLobby())
        {
            // Waits for a line the server already holds, so the chat grid is drawn before anything
            // is typed.
            row(run, "infoGrid", "labContent", "Anyone up for a match?");
            run.player.Run("type indexSceneChatPanel/inputInfo/inputInfo hi all");
            until(run, () => run.player.Screen().Contains("\"hi all\""), "own message shown");
            // Right after a send, the input's placeholder shows a three-second cooldown. A second
            // send within it is refused with a tip and never reaches the server's world chat. The
            // 3.2-second run outlasts the cooldown, and the normal placeholder returns.
            Assert.Equal("3秒后可再次发送", text(run, "indexSceneChatPanel/inputInfo/inputInfo/label"));
            run.player.Run("type indexSceneChatPanel/inputInfo/inputInfo too fast");
            Assert.Equal("发言太快了，请稍后再发", text(run, "ErrorcodeTipView/labTip"));
            run.player.RunFor(3.2f);
            Assert.Equal("点击输入聊天内容", text(run, "indexSceneChatPanel/inputInfo/inputInfo/label"));
            Assert.DoesNotContain(run.world.worldChat, c => c.text == "too fast");

            run.player.Run("click btnHorn");
            run.player.Run("type indexSceneHornPanel/inputInfo/inputInfo big news");
            run.player.Run("click indexSceneHornPanel/btnSend");
            // Each horn costs 10 diamonds here: the first leaves 90 and the second leaves 80. Its
            // text shows both in the scrolling ticker and as a horn item in chat.
            until(run, () => Model.userVo.commonUser.diam == 90, "horn paid");
            Assert.Contains("big news", text(run, "indexSceneBroadNormalPanel/info/tweenPosition/labContent"));
            Assert.Equal("big news", text(run, "indexSceneChatHornItem/labContent"));
            // The ticker hides after its passes; the next horn scrolls its passes and hides again.
            run.player.RunFor(30);
            run.player.Run("click btnHorn");
            run.player.Run("type indexSceneHornPanel/inputInfo/inputInfo more news");
            run.player.Run("click indexSceneHornPanel/btnSend");
            until(run, () => Model.userVo.commonUser.diam == 80, "second horn paid");
            Assert.Contains("more news", text(run, "indexSceneBroadNormalPanel/info/tweenPosition/labContent"));
            run.player.RunFor(30);
            Assert.Null(run.player.Find("indexSceneBroadNormalPanel"));

            // btnUp opens the chat panel, and btnDown appearing confirms it is open.
            run.player.Run("click btnUp");
            run.waitFor("indexSceneChatPanel/info/btnDown");

            // Clicking a line's bg opens a tip menu for its sender. The block entry is picked by
            // its label text, which hides Rival's line and leaves exactly Rival's uid in the
            // server-side block list.
            run.player.Run("click " + row(run, "infoGrid", "labContent", "Anyone up for a match?") + "/bg");
            run.player.Run("click " + row(run, "tipGrid", "labName", "屏蔽"));
            until(run, () => !run.player.Screen().Contains("Anyone up for a match?"), "Rival's line hidden");
            Assert.Equal(new[] { run.world.accounts.First(a => a.user.name == "Rival").uid }, me(run).blackList);

            // Miner's guild tab: the guild's chat lines only, no notices, packets or requests.
            run.player.Run("click indexSceneChatPanel/info/tabGrid/item[1]");
            row(run, "infoGrid", "labContent", "Welcome to the Bomb Squad!");
            Assert.DoesNotContain("joined the guild", run.player.Screen());
            // No row with an empty labContent is drawn on the guild tab.
            Assert.DoesNotContain("labContent \"\"", run.player.Screen());
        }
    }

    /// <summary>
    /// privateUid stays empty for channel messages. Private chat passes the receiving user's uid.
    /// </summary>
    private static Request chat(CHAT_Type type, string text, string privateUid = "")
    {
        Request request = new Request();
        request.chatSendRequest = new ChatSendRequest();
        request.chatSendRequest.chatType = type;
        request.chatSendRequest.text = text;
        request.chatSendRequest.privateUid = privateUid;
        return request;
    }

    [Fact]
    public void PrivateChatReachesBothSidesAndAddsAndBlocksThePartner()
    {
        using (GameRun run = new GameRun().toLobby())
        using (Peer rival = new Peer(run, "rival"))
        {
            // The lobby's friend panel is open on the message tab, its list drawn, when Rival writes.
            until(run, () => Proxy.chatProxy.privateRecentList != null, "recent partners loaded");
            rival.send(MSG.ChatSend, chat(CHAT_Type.PRIVATE, "hey there", Model.userVo.uid));
            // The sender also gets its own line back as a ChatAsyn push, which is read on the
            // Peer.
            Assert.Equal("hey there", rival.next(MSG.ChatAsyn).response.chatAsynResponse.chatInfo.text);
            // friendTip marks unread private messages on the friend button. Opening the partner's
            // chat clears it, along with the row's red dot and the message tab's red dot.
            run.waitFor("friend/friendTip");
            run.player.Run("click friend");
            string partner = row(run, "friendGrid", "labName", "Rival");
            Assert.NotNull(run.player.Find(partner + "/red"));
            Assert.NotNull(run.player.Find("tab/tabGrid/item[0]/red"));
            run.player.Run("click " + partner);
            row(run, "ChatView/info/infoItems/infoGrid", "labContent", "hey there");
            Assert.Equal("Rival", text(run, "ChatView/info/labInfoName"));
            Assert.Null(run.player.Find("friend/friendTip"));
            Assert.Null(run.player.Find(partner + "/red"));
            Assert.Null(run.player.Find("tab/tabGrid/item[0]/red"));

            run.player.Run("type ChatView/input/inputInfo/inputInfo back at you");
            // The lobby user's reply reaches Rival as a ChatAsyn push and also shows in the
            // lobby's own chat view.
            Assert.Equal("back at you", rival.next(MSG.ChatAsyn).response.chatAsynResponse.chatInfo.text);
            row(run, "ChatView/info/infoItems/infoGrid", "labContent", "back at you");
            run.player.Run("click ChatView/info/btnGrid/btnAdd");
            // btnAdd files a friend request on Rival's server account, and btnBlack both notifies
            // Rival with a SYSTEM-type chat info and marks Rival blocked on the client.
            until(run, () => run.world.accountOfUid(rival.uid).friendApplies.Contains(Model.userVo.uid), "friend request filed");
            run.player.Run("click ChatView/info/btnGrid/btnBlack");
            ChatInfo told = rival.next(MSG.ChatAsyn).response.chatAsynResponse.chatInfo;
            Assert.Equal(CHAT_INFO_TYPE.SYSTEM, told.infoType);
            until(run, () => Proxy.chatProxy.isBlack(rival.uid), "partner blocked");
        }
    }

    [Fact]
    public void SystemNoticesPlayOnceAndHornIsNotSentWithoutDiamonds()
    {
        using (GameRun run = new GameRun())
        {
            // Broadcasting before toLobby leaves the notice waiting, so the ticker shows it once
            // the client arrives.
            lock (run.world)
            {
                run.world.broadcast("first notice");
            }
            run.toLobby();
            string ticker = "indexSceneBroadSystemPanel/info/tweenPosition/labContent";
            Assert.Contains("first notice", text(run, ticker));
            run.player.RunFor(30);
            Assert.Null(run.player.Find("indexSceneBroadSystemPanel"));
            lock (run.world)
            {
                // After the first notice has played out, a further notice push to this account
                // brings no ticker back within a second. A new broadcast does bring the ticker
                // back.
                run.world.pushNotice(me(run));
            }
            run.player.RunFor(1);
            Assert.Null(run.player.Find("indexSceneBroadSystemPanel"));
            lock (run.world)
            {
                run.world.broadcast("second notice");
            }
            Assert.Contains("second notice", text(run, ticker));
            // It scrolls its passes and hides again.
            run.player.RunFor(30);
            Assert.Null(run.player.Find("indexSceneBroadSystemPanel"));

            // Only the client's diamond count is lowered to 9, below the 10 a horn costs above.
            // Nothing is sent: the horn panel stays open, the world chat count is unchanged, and
            // the server account still holds 100.
            Model.userVo.commonUser.diam = 9;
            int posted = run.world.worldChat.Count;
            run.player.Run("click btnHorn");
            run.player.Run("type indexSceneHornPanel/inputInfo/inputInfo too poor");
            run.player.Run("click indexSceneHornPanel/btnSend");
            run.player.RunFor(1);
            Assert.NotNull(run.player.Find("indexSceneHornPanel"));
            Assert.Equal(posted, run.world.worldChat.Count);
            Assert.Equal(100, me(run).user.diam);
        }
    }

    [Fact]
    public void LobbyChannelKeepsTheLatestFortyAndHidesBlockedSenders()
    {
        using (GameRun run = new GameRun().toLobby())
        using (Peer rival = new Peer(run, "rival"))
        {
            row(run, "infoGrid", "labContent", "Hello everyone");
            // Forty lines from Rival push the older line out. The client keeps exactly 40 world
            // lines, so "Hello everyone" is no longer on screen.
            for (int i = 1; i <= 40; i++)
            {
                rival.send(MSG.ChatSend, chat(CHAT_Type.WORLD, "line " + i));
            }
            row(run, "infoGrid", "labContent", "line 40");
            Assert.Equal(40, Proxy.chatProxy.getChatInfoList(CHAT_Type.WORLD).Count);
            Assert.DoesNotContain("Hello everyone", run.player.Screen());

            // Every listed line is Rival's, so blocking the sender of the first one hides all 40.
            // A later line from Rival is not kept either, which leaves the world list empty.
            Proxy.chatProxy.addBlack(Proxy.chatProxy.getChatInfoList(CHAT_Type.WORLD)[0]);
            until(run, () => !run.player.Screen().Contains("line 40"), "blocked sender's lines hidden");
            rival.send(MSG.ChatSend, chat(CHAT_Type.WORLD, "after block"));
            run.player.RunFor(1);
            Assert.Empty(Proxy.chatProxy.getChatInfoList(CHAT_Type.WORLD));
        }
    }

    [Fact]
    public void WorldLinePushedWhileTheChannelIsClearedLeavesItsHistoryToLoad()
    {
        using (GameRun run = new GameRun().toLobby())
        using (Peer rival = new Peer(run, "rival"))
        {
            row(run, "infoGrid", "labContent", "Hello everyone");
            // Cleared as a battle starts; a line comes in the battle; asked for again after it.
            Proxy.chatProxy.clearChatList(CHAT_Type.WORLD);
            rival.send(MSG.ChatSend, chat(CHAT_Type.WORLD, "in battle"));
            run.player.RunFor(1);
            // Asking for the world list again after the clear brings back both the old history and
            // the line that arrived while the list was empty.
            Proxy.chatProxy.rqstChatList(CHAT_Type.WORLD);
            row(run, "infoGrid", "labContent", "Hello everyone");
            row(run, "infoGrid", "labContent", "in battle");
        }
    }

    private static string button(string row, string name)
    {
        // Builds the click command for a named button under a row's btn node.
        return "click " + row + "/btn/" + name;
    }

    [Fact]
    public void FriendPanelAgreesSearchesAppliesDeletesAndUnblocks()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            Account rival = run.world.accounts.First(a => a.user.name == "Rival");
            // friendTip2 marks a pending friend request. Agreeing to Rival's request on tab 3
            // clears the dot and adds Rival to the server-side friends list.
            run.waitFor("friend/friendTip2");
            run.player.Run("click friend");
            run.player.Run("click tab/tabGrid/item[3]");
            run.player.Run(button(row(run, "friendGrid", "labName", "Rival"), "btnAgree"));
            until(run, () => run.player.Find("friend/friendTip2") == null, "request dot cleared");
            Assert.Contains(rival.uid, me(run).friends);

            run.player.Run("click tab/tabGrid/item[1]");
            string buddy = row(run, "friendGrid", "labName", "Buddy");
            // On the friends tab, Buddy's row offers delete but no talk button. Deleting goes
            // through the confirm dialog and leaves the friends list as exactly Rival.
            Assert.NotNull(run.player.Find(buddy + "/btn/btnDelete"));
            Assert.Null(run.player.Find(buddy + "/btn/btnTalk"));
            run.player.Run(button(buddy, "btnDelete"));
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            until(run, () => me(run).friends.SequenceEqual(new[] { rival.uid }), "Buddy deleted");

            run.player.Run("click tab/tabGrid/item[2]");
            run.player.Run("type FriendSearch/inputID bud");
            // The found row, once the search's answer has drawn it (the friends tab's rows go first).
            string found = row(run, "friendGrid", "labName", "Buddy");
            run.waitFor(found + "/btn/btnAdd");
            run.player.Run(button(found, "btnAdd"));
            Account buddyAccount = run.world.accounts.First(a => a.user.name == "Buddy");
            until(run, () => buddyAccount.friendApplies.Contains(Model.userVo.uid), "request filed with Buddy");

            // Rival is blocked from the lobby chat menu, then deleted on tab 4. That step has to
            // empty both the server's block list and the client's.
            run.player.Run("click " + row(run, "infoGrid", "labContent", "Anyone up for a match?") + "/bg");
            run.player.Run("click " + row(run, "tipGrid", "labName", "屏蔽"));
            until(run, () => Proxy.chatProxy.isBlack(rival.uid), "Rival blocked");
            run.player.Run("click tab/tabGrid/item[4]");
            run.player.Run(button(row(run, "friendGrid", "labName", "Rival"), "btnDelete"));
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            until(run, () => me(run).blackList.Count == 0 && !Proxy.chatProxy.isBlack(rival.uid), "Rival unblocked");
        }
    }

    [Fact]
    public void TeamInviteRefusedThenAgreedJoinsTheInvitersRoom()
    {
        using (GameRun run = new GameRun().toLobby())
        using (Peer rival = new Peer(run, "rival"))
        {
            Request create = new Request();
            create.teamCreateRequest = new TeamCreateRequest();
            create.teamCreateRequest.battleType = BATTLE_TYPE.GRAB_BALL;
            // Rival creates a GRAB_BALL team and sends the same apply request, naming the lobby
            // user, twice: once to be refused and once to be agreed.
            long teamId = rival.send(MSG.TeamCreate, create).response.teamCreateResponse.teamId;
            Request apply = new Request();
            apply.teamApplyRequest = new TeamApplyRequest();
            apply.teamApplyRequest.byApplyUid = Model.userVo.uid;
            apply.teamApplyRequest.teamId = teamId;

            rival.send(MSG.TeamApply, apply);
            Assert.Equal("Rival", text(run, "TeamTipView/teamUserItem/labName"));
            run.player.Run("click TeamTipView/btnGrid/btnRefuse");
            // Refusing sends Rival a TeamByRefuse push that carries the refusing user's name.
            Assert.Equal(Model.userVo.commonUser.name, rival.next(MSG.TeamByRefuse).response.teamByRefuseResponse.refuseName);

            rival.send(MSG.TeamApply, apply);
            run.waitFor("TeamTipView/btnGrid/btnAgree");
            run.player.Run("click TeamTipView/btnGrid/btnAgree");
            // After agreeing, Rival receives a two-member team list, and the lobby shows the
            // prepare view with Rival in it. The server records the team id on the lobby user's
            // account.
            Assert.Equal(2, rival.next(MSG.TeamList).response.teamListResponse.userlist.Count);
            row(run, "BattlePrepareView/user/userGrid", "name/labName", "Rival");
            Assert.Equal(teamId, me(run).team.teamId);
        }
    }
}
