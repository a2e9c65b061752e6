/*
 * Drives the client through a GameRun harness from the prepare room to the start of a battle:
 * run.player clicks and polls the screen, while server-side team state is read under the world's
 * lock. A Peer plays a second account over the protocol itself, TCP to the game server for teams
 * and matching and UDP to the battle server for login and loading, so the tests can see the client
 * react to another player. Helpers open the prepare room, read the player's team and read loading
 * percents from the screen.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GameServer;
using protocol;
using Xunit;

/// <summary>
/// The prepare room, the match and entering the battle (up to BEGIN and BattleStart).
/// </summary>
public class BattleEntryTests
{
    /// <summary>A second player over the protocol: TCP to the game server, UDP to the battle server.</summary>
    internal class Peer : IDisposable
    {
        readonly TcpClient tcp;
        /// <summary>
        /// Port 0 lets the system pick any free local port, and the battle server answers to
        /// whatever port the datagrams come from.
        /// </summary>
        readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        readonly int battlePort;
        public readonly string uid;

        public Peer(GameRun run, string ptid)
        {
            tcp = new TcpClient("127.0.0.1", run.game.port);
            // With a ten-second receive timeout, a read that waits for a message that never comes
            // throws instead of hanging the test.
            tcp.ReceiveTimeout = udp.Client.ReceiveTimeout = 10000;
            battlePort = run.battle.port;
            Request login = new Request();
            login.loginRequest = new LoginRequest();
            login.loginRequest.ptid = ptid;
            // The login goes out before uid is set, so it carries a null uid; every later message
            // carries the uid from the reply.
            send(MSG.Login, login);
            uid = read(MSG.Login).response.loginResponse.uid;
        }

        /// <summary>
        /// The battle flag picks the transport: one UDP datagram to the battle server, or a write
        /// on the game server's TCP stream.
        /// </summary>
        public void send(MSG type, Request request, bool battle = false)
        {
            Message msg = new Message();
            msg.type = type;
            msg.uid = uid;
            msg.request = request;
            byte[] frame = Frames.pack(msg);
            if (battle)
            {
                udp.Send(frame, frame.Length, new IPEndPoint(IPAddress.Loopback, battlePort));
            }
            else
            {
                tcp.GetStream().Write(frame, 0, frame.Length);
            }
        }

        /// <summary>
        /// Messages of other types are read and dropped until one of the asked type arrives, so a
        /// later read cannot see them; each UDP datagram is one whole frame.
        /// </summary>
        public Message read(MSG type, bool battle = false)
        {
            Message msg;
            do
            {
                IPEndPoint from = null;
                msg = battle ? Frames.read(udp.Receive(ref from)) : Frames.read(tcp.GetStream());
            } while (msg.type != type);
            return msg;
        }

        public void Dispose()
        {
            tcp.Close();
            udp.Close();
        }
    }

    /// <summary>
    /// Null when the player is in no team, which the leaving tests wait for.
    /// </summary>
    internal static Team team(GameRun run)
    {
        lock (run.world)
        {
            return run.world.accountOfUid(Model.userVo.uid).team;
        }
    }

    /// <summary>The lobby's ONE_VS_ALL item, or the room tab's GRAB_BALL room, to its prepare room.</summary>
    static void toPrepare(GameRun run, bool grabBallRoom = false)
    {
        if (grabBallRoom)
        {
            run.player.Run("click modelGrid/item2");
            run.player.Run("click tabGrid/item(Clone)");
            // The GRAB_BALL room is reached by a fixed index into battleGrid, not looked up by
            // battle type.
            run.player.Run("click battleGrid/item[1]");
        }
        else
        {
            run.player.Run("click modelGrid/item1");
        }
        run.waitFor("BattlePrepareView/btnStart");
    }

    /// <summary>The loading percent on the loading screen's row of that player.</summary>
    static string percentOf(GameRun run, string name)
    {
        // Rows are found by their shown name, and the result is null until that row exists, so
        // callers can poll it inside RunUntil.
        BattleLoadingItem row = Proxy.battleLoadingProxy.view.GetComponentsInChildren<BattleLoadingItem>().FirstOrDefault(i => i.labName.text == name);
        return row == null ? null : row.labLoading.text;
    }

    [Fact]
    public void DiyRoomAddsRobotChangesSeatRemovesRobotChatsAndExits()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toPrepare(run, true);
            run.player.Run("click btnAddRobertRed");
            // The robot goes to the side with fewer players: side 2, its first seat.
            run.waitFor("userGrid2/item[2]/btn/btnClose");
            Assert.Contains("\"Robot", run.player.Screen());
            // Exchanging with the fourth seat moves the player to side 2, seat 2, as the next
            // assertion checks.
            run.player.Run("click userGrid2/item[3]/btn/btnExchange");
            run.waitFor("userGrid2/item[0]/btn/btnExchange");
            TeamUser self = team(run).find(Model.userVo.uid);
            Assert.Equal(new[] { 2, 2 }, new[] { self.user.tId, self.user.pos });
            run.player.Run("click userGrid2/item[2]/btn/btnClose");
            // The wait's result is not asserted here; Assert.Single fails if the robot was not
            // removed in time.
            run.player.RunUntil(() => team(run).users.Count == 1, 3);
            Assert.Single(team(run).users);
            lock (run.world)
            {
                // Posted on the server as this player, the chat has to come back to the client
                // through the team chat push before it shows.
                run.world.postTeamChat(run.world.accountOfUid(Model.userVo.uid), "ready?");
            }
            Assert.True(run.player.RunUntil(() => run.player.Screen().Contains(":[-]ready?"), 3));
            run.player.Run("click BattlePrepareView/btnBack");
            run.player.RunUntil(() => team(run) == null, 3);
            Assert.Null(team(run));
        }
    }

    [Fact]
    public void MatchCanBeCancelledThenFillsFreeSeatsWithRobots()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toPrepare(run);
            run.player.Run("click BattlePrepareView/btnStart");
            run.waitFor("CountdownTipView/btnCancel");
            run.player.Run("click CountdownTipView/btnCancel");
            run.player.RunUntil(() => run.player.Find("CountdownTipView") == null, 3);
            // Cancelling clears the team's matching flag on the server, not only the countdown
            // view.
            Assert.False(team(run).matching);
            run.player.Run("click BattlePrepareView/btnStart");
            run.waitFor("BattleLoadingView", 60);
            // With no other team matching, the three free sides are filled by robots, each alone
            // at seat 1 of its side.
            var users = Model.battleVo.getAllBattleUserVos().OrderBy(u => u.tId).ToList();
            Assert.Equal(new[] { 1, 2, 3, 4 }, users.Select(u => u.tId));
            Assert.All(users, u => Assert.Equal(1, u.pos));
            Assert.Equal(3, users.Count(u => u.isRobot));
            // The match info points the client at the harness's own battle server.
            Assert.Equal("127.0.0.1", Constant.BattleServerIp);
            Assert.Equal(run.battle.port, Constant.BattleServerPort);
        }
    }

    [Fact]
    public void StartWorksAgainAfterEachCancel()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toPrepare(run);
            // Three rounds show that each cancel leaves Start usable again.
            for (int i = 0; i < 3; i++)
            {
                run.player.Run("click BattlePrepareView/btnStart");
                run.waitFor("CountdownTipView/btnCancel");
                run.player.Run("click CountdownTipView/btnCancel");
                run.player.RunUntil(() => run.player.Find("CountdownTipView") == null, 3);
            }
        }
    }

    [Fact]
    public void EnteringShowsLoadingPercentsThenBeginsAndStartsTheBattle()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toPrepare(run);
            run.player.Run("click BattlePrepareView/btnStart");
            run.waitFor("BattleLoadingView", 60);
            // The own row's percent comes only from the battle server's relay.
            string name = Model.userVo.commonUser.name;
            Assert.True(run.player.RunUntil(() => percentOf(run, name) != null && percentOf(run, name) != "0%", 5));
            Assert.True(run.player.RunUntil(() => Proxy.battleLoadingProxy.isBattleBegin, 30));
            Assert.Equal(90, Constant.gameEndTime);
            // A second of play lets the client send BattleStart, which is read back from the net
            // manager's sent requests.
            run.player.RunFor(1);
            Message start = NetManager.Instance.getRqstMessage(MSG.BattleStart);
            Assert.Equal(Model.battleVo.battleId, start.request.battleStartRequest.battleId);
            Assert.Equal(1, start.request.battleStartRequest.heroId);
        }
    }

    [Fact]
    public void InvitedMemberAutoReadiesAndLeaderLeavingDisbands()
    {
        using (GameRun run = new GameRun().toLobby())
        using (Peer leader = new Peer(run, "leader"))
        {
            Request create = new Request();
            create.teamCreateRequest = new TeamCreateRequest();
            create.teamCreateRequest.battleType = BATTLE_TYPE.TWO_VS_ALL;
            leader.send(MSG.TeamCreate, create);
            long teamId = leader.read(MSG.TeamCreate).response.teamCreateResponse.teamId;
            Response invite = new Response();
            invite.teamByApplyResponse = new TeamByApplyResponse();
            invite.teamByApplyResponse.teamId = teamId;
            invite.teamByApplyResponse.uid = leader.uid;
            invite.teamByApplyResponse.battleType = BATTLE_TYPE.TWO_VS_ALL;
            // The invite is pushed straight into the player's session, as if the game server had
            // sent it for the leader.
            lock (run.world)
            {
                run.world.accountOfUid(Model.userVo.uid).session.push(MSG.TeamByApply, invite);
            }
            run.waitFor("TeamTipView/btnGrid/btnAgree");
            run.player.Run("click btnAgree");
            run.waitFor("BattlePrepareView/btnPrepare");
            Assert.Equal(2, team(run).users.Count);
            Assert.Contains("秒后进入自动准备", run.player.Screen());
            // No ready yet: the leader cannot start.
            leader.send(MSG.TeamBeginMatch, new Request());
            run.player.RunFor(0.5f);
            Assert.False(team(run).matching);
            // The member readies by itself within fifteen seconds, with no click.
            run.waitFor("BattlePrepareView/readyPrepare", 15);
            Assert.True(team(run).find(Model.userVo.uid).isReady);
            leader.send(MSG.TeamExit, new Request());
            // When the leader exits, the team is gone: an error tip shows, the prepare view closes
            // and the player has no team.
            run.waitFor("ErrorcodeTipView");
            Assert.Contains("队伍已解散", run.player.Screen());
            Assert.Null(run.player.Find("BattlePrepareView"));
            Assert.Null(team(run));
        }
    }

    [Fact]
    public void TwoPlayersShareABattleThatBeginsOnlyWhenBothHaveLoaded()
    {
        using (GameRun run = new GameRun().toLobby())
        using (Peer other = new Peer(run, "other"))
        {
            Request create = new Request();
            create.teamCreateRequest = new TeamCreateRequest();
            create.teamCreateRequest.battleType = BATTLE_TYPE.ONE_VS_ALL;
            toPrepare(run);
            run.player.Run("click BattlePrepareView/btnStart");
            // The other team must begin matching while this one is still waiting, so both land in
            // one battle.
            run.player.RunUntil(() => team(run) != null && team(run).matching, 5);
            // Within the match's wait the other team starts matching too.
            other.send(MSG.TeamCreate, create);
            // Waiting for the TeamList push, which drops the create reply, makes sure the team
            // exists before it begins matching.
            other.read(MSG.TeamList);
            other.send(MSG.TeamBeginMatch, new Request());
            run.waitFor("BattleLoadingView", 60);
            MatchBattleInfoResponse info = other.read(MSG.MatchBattleInfo).response.matchBattleInfoResponse;
            Assert.Equal(Model.battleVo.battleId, info.battleId);
            Assert.Equal(2, info.userlist.Count(u => !u.isRobot));
            Request login = new Request();
            login.battleLoginRequest = new BattleLoginRequest();
            login.battleLoginRequest.battleId = info.battleId;
            other.send(MSG.BattleLogin, login, true);
            // After logging in over UDP, the peer is told the battle is still loading.
            Assert.Equal(BATTLE_STATUS.LOADING, other.read(MSG.BattleStatus, true).response.battleStatusResponse.status);
            Request loading = new Request();
            loading.battleLoadingRequest = new BattleLoadingRequest();
            loading.battleLoadingRequest.percent = 40;
            other.send(MSG.BattleLoading, loading, true);
            // The peer's row is named Player followed by its uid.
            Assert.True(run.player.RunUntil(() => percentOf(run, "Player" + other.uid) == "40%", 5));
            // Even with this client fully loaded and two more seconds run, the battle does not
            // begin while the peer is at 40%.
            run.player.RunUntil(() => Proxy.battleLoadingProxy.view.loadingPercent >= 100, 30);
            run.player.RunFor(2);
            Assert.False(Proxy.battleLoadingProxy.isBattleBegin);
            loading.battleLoadingRequest.percent = 100;
            other.send(MSG.BattleLoading, loading, true);
            // Only the peer's report of 100% lets the battle begin.
            Assert.True(run.player.RunUntil(() => Proxy.battleLoadingProxy.isBattleBegin, 5));
        }
    }
}
