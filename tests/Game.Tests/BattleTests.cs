using System;
using System.Linq;
using GameServer;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Inside the battle: playing it, the robots, its end and the results.
/// </summary>
public class BattleTests
{
    /// <summary>Lobby -> ONE_VS_ALL prepare room -> start: matched with robots, begun.</summary>
    static void toBattle(GameRun run)
    {
        run.player.Run("click modelGrid/item1");
        run.waitFor("BattlePrepareView/btnStart");
        run.player.Run("click BattlePrepareView/btnStart");
        Assert.True(run.player.RunUntil(() => Proxy.battleLoadingProxy.isBattleBegin && HeroManger.Instance != null, 200));
        // A new player's first battle waits behind the help tip.
        run.waitFor("NewUserTipView/btnClose", 5);
        run.player.Run("click NewUserTipView/btnClose");
        Assert.True(run.player.RunUntil(() => AppDelegate.gameStart, 10));
    }

    [Fact]
    public void SingleHumanBattlePlaysLocallyWithRobotsToItsResultsAndBackToLobby()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toBattle(run);
            // One human: the battle runs locally (GameModel 2), the three robots on their own.
            Assert.Equal((int)GameModel.JUJI, Constant.GameModel);
            HeroController me = HeroManger.Instance.getMyHero();
            // WASD and the arrows walk the hero.
            foreach (string key in new[] { "D", "A", "W", "S", "RightArrow", "LeftArrow", "UpArrow", "DownArrow" })
            {
                run.player.Run("keydown " + key);
                run.player.RunFor(0.4f);
                run.player.Run("keyup " + key);
            }
            Vector2 bombAt = me.MBody.Pos;
            run.player.Run("key Space");
            run.player.RunFor(0.2f);
            Point cell = SingtonMgr.mapFactory.MapPointList[Mathf.RoundToInt(bombAt.x), Mathf.RoundToInt(bombAt.y)];
            Assert.NotNull(cell.bombObj);
            run.player.RunFor(5);
            Assert.Null(cell.bombObj);
            // The robots (HeroAiController) walk on their own.
            Func<string> robotCells = () => string.Join(";", AppDelegate.TeamList.FindAll(u => u.isRobot).ConvertAll(u => HeroManger.Instance.getHeroById(u.uid).MBody.Pos.x + "," + HeroManger.Instance.getHeroById(u.uid).MBody.Pos.y));
            string robotsAt = robotCells();
            Assert.True(run.player.RunUntil(() => robotCells() != robotsAt, 20));

            // Time up: BattleFinish -> the game server's BattleEnd -> the ranking result.
            int coin = Model.userVo.commonUser.coin;
            run.waitFor("battleResult2/Image_left_bg/Image_down2/Text_add", 200);
            Account account;
            lock (run.world)
            {
                account = run.world.accountOfUid(Model.userVo.uid);
            }
            Assert.True(account.user.coin > coin);
            Assert.Equal(account.user.coin, Model.userVo.commonUser.coin);
            string screen = run.player.Screen();
            Assert.Contains("Text_maxName \"" + Model.userVo.commonUser.name + "\"", screen);
            Assert.Contains("Text \"" + account.weekCoin + "/", screen);
            run.player.Run("click battleResult2/Button1");
            run.waitFor("indexSceneMyUserItem/labName", 10);
            Assert.False(AppDelegate.gameStart);
            // The mixed battle counts toward its daily task.
            run.player.Run("click daily");
            Assert.True(run.player.RunUntil(() => System.Text.RegularExpressions.Regex.IsMatch(run.player.Screen(), "titleLabel \"个人混战\"\\s*decLabel \"[^\"]*\"\\s*progressName \"进度1/1\""), 5), run.player.Screen());
        }
    }

    [Fact]
    public void BattleChatPhraseAndEmoteGoThroughTheServerAndShowOverTheHero()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toBattle(run);
            run.player.Run("click BattleChatView/btnChat");
            run.waitFor("battleChatTipPanel/wordGrid");
            run.player.Run("click wordGrid/item[2]");
            run.waitFor("BattleChatView/words/item/labWord", 3);
            Assert.Contains("labWord \"牛逼，牛逼\"", run.player.Screen());
            Assert.Null(run.player.Find("battleChatTipPanel"));
            run.player.Run("click BattleChatView/btnChat");
            run.player.Run("click emoGrid/item[1]");
            run.waitFor("BattleChatView/emos/item/emo", 3);
            Assert.Contains("[short_emo_1]", run.player.Screen());
            Assert.Null(run.player.Find("BattleChatView/words/item"));
        }
    }

    [Fact]
    public void BattleSettingsRebindTheBombKeyAndSwitchMusicOffSavedInPlayerPrefs()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toBattle(run);
            run.player.Run("click ui_new/btnSet");
            run.waitFor("BattleSetView/keyGrid/item[4]/custom");
            // Row 5 is the bomb: select it, press K, save.
            run.player.Run("click keyGrid/item[4]/custom");
            run.player.Run("key K");
            run.player.RunFor(0.1f);
            run.player.Run("click audioGrid/item[1]/btnClose");
            run.player.Run("click BattleSetView/btnSure");
            Assert.Contains("设置成功！", run.player.Screen());
            Assert.Null(run.player.Find("BattleSetView/keyGrid"));
            Assert.Equal((int)KeyCode.K, PlayerPrefs.GetInt("bomb"));
            Assert.False(Model.battleSetVo.getBattleAudioVo(BattleAudioEnum.music).customIsOpen);
            // K now places a bomb too.
            HeroController me = HeroManger.Instance.getMyHero();
            Assert.Equal(0, me.propHelper.nowBombNum);
            run.player.Run("key K");
            run.player.RunFor(0.2f);
            Assert.Equal(1, me.propHelper.nowBombNum);
        }
    }
}

/// <summary>Two humans in one battle: the battle server's frames carry both players' inputs.</summary>
public class TwoHumanBattleTests
{
    /// <summary>Both in ONE_VS_ALL: I start from the lobby, the peer matches, logs in and loads over UDP.</summary>
    internal static BattleEntryTests.Peer toSharedBattle(GameRun run)
    {
        BattleEntryTests.Peer other = new BattleEntryTests.Peer(run, "other");
        run.player.Run("click modelGrid/item1");
        run.waitFor("BattlePrepareView/btnStart");
        run.player.Run("click BattlePrepareView/btnStart");
        run.player.RunUntil(() => BattleEntryTests.team(run) != null && BattleEntryTests.team(run).matching, 5);
        Request create = new Request();
        create.teamCreateRequest = new TeamCreateRequest();
        create.teamCreateRequest.battleType = BATTLE_TYPE.ONE_VS_ALL;
        other.send(MSG.TeamCreate, create);
        other.read(MSG.TeamList);
        other.send(MSG.TeamBeginMatch, new Request());
        run.waitFor("BattleLoadingView", 60);
        Request login = new Request();
        login.battleLoginRequest = new BattleLoginRequest();
        login.battleLoginRequest.battleId = other.read(MSG.MatchBattleInfo).response.matchBattleInfoResponse.battleId;
        other.send(MSG.BattleLogin, login, true);
        Request loading = new Request();
        loading.battleLoadingRequest = new BattleLoadingRequest();
        loading.battleLoadingRequest.percent = 100;
        other.send(MSG.BattleLoading, loading, true);
        // Two humans: no first-battle tip, the countdown runs.
        Assert.True(run.player.RunUntil(() => AppDelegate.gameStart, 60));
        return other;
    }

    /// <summary>The peer's inputs: one BattleSync of one BattleMsg.</summary>
    internal static void sendInput(BattleEntryTests.Peer peer, int ctrl)
    {
        BattleMsg input = new BattleMsg();
        input.uid = peer.uid;
        input.ctrl = ctrl;
        Request sync = new Request();
        sync.battleSyncRequest = new BattleSyncRequest();
        sync.battleSyncRequest.battleId = Model.battleVo.battleId;
        sync.battleSyncRequest.msgs.Add(input);
        peer.send(MSG.BattleSync, sync, true);
    }

    [Fact]
    public void KeysBecomeFramesForBothAndThePeersFramesMoveItsHero()
    {
        using (GameRun run = new GameRun().toLobby())
        using (BattleEntryTests.Peer other = toSharedBattle(run))
        {
            Assert.Equal((int)GameModel.GUANFANG, Constant.GameModel);
            // The hero moves only as the frames come: play in real time.
            run.player.realTime = true;
            // My keys go to the battle server and come back to the peer in a frame.
            run.player.Run("keydown D");
            run.player.RunFor(0.3f);
            run.player.Run("keyup D");
            run.player.Run("key Space");
            run.player.RunFor(0.5f);
            string uid = Model.userVo.uid;
            BattleSyncResponse frame;
            do
            {
                frame = other.read(MSG.BattleSync, true).response.battleSyncResponse;
            } while (!frame.msgs.Exists(m => m.uid == uid && m.ctrl == 6));
            Assert.True(run.player.RunUntil(() => AppDelegate.curMainFrame >= frame.FrameId, 5));
            // The peer's moves reach my client only through the frames.
            HeroController peerHero = HeroManger.Instance.getHeroById(other.uid);
            sendInput(other, 2);
            Assert.True(run.player.RunUntil(() => peerHero.isMoving(), 3));
            sendInput(other, 5);
            Assert.True(run.player.RunUntil(() => !peerHero.isMoving(), 3));
            leaveBattle(run);
        }
    }

    [Fact]
    public void MyBombGoesOnTheCellIAskedForThoughIMovedOnBeforeItsFrame()
    {
        using (GameRun run = new GameRun().toLobby())
        using (BattleEntryTests.Peer other = toSharedBattle(run))
        {
            run.player.realTime = true;
            HeroController me = HeroManger.Instance.getMyHero();
            Vector2 asked = me.getCreateBombPos();
            run.player.Run("key Space");
            Assert.True(run.player.RunUntil(() => me.toolBombRelease.ContainsValue(true), 1));
            // A free cell beside it, where the hero is before the frame comes back.
            Point to = new[] { new Vector2(1, 0), new Vector2(-1, 0), new Vector2(0, 1), new Vector2(0, -1) }.Select(d => asked + d)
                .Where(v => v.x >= 0 && v.y >= 0 && v.x < Constant.MapWidth && v.y < Constant.MapHeight)
                .Select(v => SingtonMgr.mapFactory.MapPointList[(int)v.x, (int)v.y]).First(p => p.IsWall == 0 && p.mapObj == null);
            me.updatePos(to.X, to.Y);
            Assert.True(run.player.RunUntil(() => me.propHelper.nowBombNum == 1, 3));
            Assert.NotNull(SingtonMgr.mapFactory.MapPointList[(int)asked.x, (int)asked.y].bombObj);
            Assert.False(me.toolBombRelease.ContainsValue(true));
            leaveBattle(run);
        }
    }

    /// <summary>The battle server drops the battle: relogin answers 2000, back to the lobby.</summary>
    static void leaveBattle(GameRun run)
    {
        lock (run.battle.battles)
        {
            run.battle.battles.Clear();
        }
        run.waitFor("indexSceneMyUserItem/labName", 20);
        Assert.False(AppDelegate.gameStart);
    }

    [Fact]
    public void LostBattleLinkRelogsInFetchesMissedFramesInPagesAndPlaysOnUntilTheBattleIsGone()
    {
        using (GameRun run = new GameRun().toLobby())
        using (BattleEntryTests.Peer other = toSharedBattle(run))
        {
            run.player.realTime = true;
            sendInput(other, 5);
            int lostAt = AppDelegate.curMainFrame;
            // The link lost: it now leads nowhere (port 9) until the client makes a new one.
            int port = Constant.BattleServerPort;
            Constant.BattleServerPort = 9;
            NetManager.Instance.Connect(ServerEnum.battle);
            Constant.BattleServerPort = port;
            // No frames: offline after 3 s, a new link 3 s later -> BattleReLogin -> BEGIN -> the
            // missed frames in pages of 100 -> the frames held back meanwhile.
            Assert.True(run.player.RunUntil(() => NetManager.Instance.getRqstMessage(MSG.BattleFrameList) != null && !NetManager.Instance.stopBattleMsg, 15));
            Assert.True(NetManager.Instance.getRqstMessage(MSG.BattleFrameList).request.battleFrameListRequest.startFrameId >= lostAt + 100);
            Assert.True(AppDelegate.gameStart);
            HeroController peerHero = HeroManger.Instance.getHeroById(other.uid);
            sendInput(other, 1);
            Assert.True(run.player.RunUntil(() => peerHero.isMoving(), 3));
            leaveBattle(run);
        }
    }
}
