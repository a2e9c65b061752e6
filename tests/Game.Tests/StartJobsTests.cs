/*
 * Runs a GameRun through what happens around the login screen and in the lobby. The test server is
 * left down, stopped, restarted on the same World, or made to push logins and error replies. Each
 * test then checks what the client draws and which Model flags it sets. Waits that depend on the
 * client's own retry and heartbeat timing pass explicit second limits to waitFor and RunUntil.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using GameServer;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>What runs around the login screen and the lobby: retries, heartbeat, reconnect, kicks, tips.</summary>
public class StartJobsTests
{
    static string text(GameRun run, string path)
    {
        // Waits for the path to exist, then returns its UILabel text.
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void RetryButtonRetriesSixTimesThenOnlyTips()
    {
        // With serverUp false there is no server to reach, so the login fails and btnConnect
        // appears. Up to 30 seconds are allowed for that to happen.
        using (GameRun run = new GameRun(serverUp: false))
        {
            run.waitFor("InputIDView/btnSure");
            run.player.Run("click InputIDView/btnSure");
            run.waitFor("InputIDView/btnConnect", 30);
            // The first six retries each show the reconnecting tip. The seventh shows the give-up
            // tip instead.
            for (int i = 0; i < 6; i++)
            {
                run.player.Run("click InputIDView/btnConnect");
                Assert.Equal("再次在连接服务器...", text(run, "InputIDView/labTip"));
            }
            run.player.Run("click InputIDView/btnConnect");
            Assert.Equal("多次无法连接服务器，请联系开发人员", text(run, "InputIDView/labTip"));
        }
    }

    [Fact]
    public void HeartbeatKeepsServerClockAndOnlineCounterRuns()
    {
        using (GameRun run = new GameRun(banshu: 1).toLobby())
        {
            long loginTime = Model.serverTime;
            string counter = text(run, "IndexSceneView/labOnlineDuration");
            // The heartbeat runs on the wall clock: six real seconds.
            run.player.realTime = true;
            // Waits up to 9 real seconds for a heartbeat to move Model.serverTime past its login
            // value. Afterwards the client's timestamp must be within one second of World.now in
            // either direction.
            Assert.True(run.player.RunUntil(() => Model.serverTime > loginTime, 9));
            Assert.InRange(Proxy.timeProxy.getTimestampNow() - World.now(), -1, 1);
            Assert.NotEqual(counter, text(run, "IndexSceneView/labOnlineDuration"));
            // The online counter label has changed, and at least five seconds of online time have
            // been counted.
            Assert.True(Model.onlineDuration >= 5);
        }
    }

    [Fact]
    public void ServerDropReconnectsAndLogsInAgainWithoutNewLobby()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            GameObject lobby = run.waitFor("IndexSceneView");
            int port = run.game.port;
            // A new GameService on the same port over the same World keeps the accounts, so the
            // client can reconnect to it.
            run.game.stop();
            GameService again = new GameService(run.world, port);
            again.start();
            try
            {
                // isReconnect must first turn true and then false again. The last login request
                // sent carries isReconnect.
                Assert.True(run.player.RunUntil(() => Model.isReconnect, 5));
                Assert.True(run.player.RunUntil(() => !Model.isReconnect, 10));
                Assert.True(NetManager.Instance.getRqstMessage(MSG.Login).request.loginRequest.isReconnect);
                Assert.NotNull(run.world.accountOfUid(Model.userVo.uid).session);
                // The lobby object is the same instance, so the reconnect did not rebuild the
                // lobby, and no error dialog came up.
                Assert.Same(lobby, run.waitFor("IndexSceneView"));
                Assert.DoesNotContain("ErrorcodeTipView", run.player.Screen());
            }
            finally
            {
                // Stopping the second service in finally frees the port even when an assertion
                // fails.
                again.stop();
            }
        }
    }

    [Fact]
    public void ServerStayingAwayShowsOfflineDialogAfterRetries()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.game.stop();
            // With no server coming back, the client ends on error 10000's text from BaseData and
            // sets Model.isOffline. Up to 25 seconds are allowed. Confirming the dialog requests
            // quit.
            Assert.Equal(BaseData.ErrorBaseMap[10000].Text, run.waitFor("ErrorcodeTipView/labTip", 25).GetComponent<UILabel>().text);
            Assert.True(Model.isOffline);
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            Assert.True(run.player.quitRequested);
        }
    }

    [Fact]
    public void SameAccountLoggingInElsewhereKicksThisOne()
    {
        using (GameRun run = new GameRun().toLobby())
        using (TcpClient other = new TcpClient("127.0.0.1", run.game.port))
        {
            // A second raw connection logs in with a ptid that the server maps to this run's uid.
            // This client then shows error 10003 and clears userLogined.
            Message login = new Message();
            login.type = MSG.Login;
            login.request = new Request();
            login.request.loginRequest = new LoginRequest();
            login.request.loginRequest.ptid = "10000001";
            byte[] frame = Frames.pack(login);
            other.GetStream().Write(frame, 0, frame.Length);
            Assert.Equal(Model.userVo.uid, Frames.read(other.GetStream()).response.loginResponse.uid);
            Assert.Equal(BaseData.ErrorBaseMap[10003].Text, text(run, "ErrorcodeTipView/labTip"));
            Assert.False(Model.userLogined);
        }
    }

    [Fact]
    public void ErrcodeInOfflineListForcesOfflineOthersOnlyTip()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            Account account = run.world.accountOfUid(Model.userVo.uid);
            // errcode is carried as a string. Error 246, pushed on ChatSend, only shows a tip: the
            // client stays online and confirming does not quit. Error 325, pushed on Heartbeat,
            // sets Model.isOffline.
            Response error = new Response();
            error.errcode = "246";
            lock (run.world)
            {
                account.session.push(MSG.ChatSend, error);
            }
            Assert.Equal(BaseData.ErrorBaseMap[246].Text, text(run, "ErrorcodeTipView/labTip"));
            Assert.False(Model.isOffline);
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            Assert.False(run.player.quitRequested);
            error.errcode = "325";
            lock (run.world)
            {
                account.session.push(MSG.Heartbeat, error);
            }
            Assert.Equal(BaseData.ErrorBaseMap[325].Text, text(run, "ErrorcodeTipView/labTip"));
            Assert.True(Model.isOffline);
        }
    }

    [Fact]
    public void NewAccountNamesItselfThenFillsRealNameFormAndGetsReminders()
    {
        using (GameRun run = new GameRun(banshu: 1, cm: 0).toLobby())
        {
            // The rename dialog opens prefilled with the current name. A name another player holds
            // gets error 201, and an empty name gets error 702.
            Assert.Equal(Model.userVo.commonUser.name, run.waitFor("ModifyNameTipView/inputID/inputID").GetComponent<UIInput>().value);
            // A name another player has: the error reply shows the table's text.
            run.player.Run("type ModifyNameTipView/inputID/inputID Rival");
            run.player.Run("click ModifyNameTipView/btnSure");
            Assert.Equal(BaseData.ErrorBaseMap[201].Text, text(run, "ErrorcodeTipView/labTip"));
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            run.player.Run("type ModifyNameTipView/inputID/inputID \"\"");
            run.player.Run("click ModifyNameTipView/btnSure");
            Assert.Equal(BaseData.ErrorBaseMap[702].Text, text(run, "ErrorcodeTipView/labTip"));
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            run.player.Run("type ModifyNameTipView/inputID/inputID Bob");
            run.player.Run("click ModifyNameTipView/btnSure");
            // A free name is saved on both the server account and the client.
            Assert.Equal("改名成功!", text(run, "TextTipView/textInfos/textInfo/labText"));
            Assert.Equal("Bob", run.world.accountOfUid(Model.userVo.uid).user.name);
            Assert.Equal("Bob", Model.userVo.commonUser.name);
            // The toast closes by itself.
            Assert.True(run.player.RunUntil(() => run.player.Find("TextTipView") == null, 4));

            // The error dialog still open is confirmed first. Submitting the real-name form empty
            // then only shows a toast asking for a name.
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            run.player.Run("click ProjectTipView/btnSure");
            Assert.Equal("请输入名字！", text(run, "TextTipView/textInfos/textInfo/labText"));
            run.player.Run("type ProjectTipView/inputName/inputName Zhang San");
            run.player.Run("type ProjectTipView/inputID/inputID 110101199001011234");
            run.player.Run("click ProjectTipView/btnSure");
            // A filled form closes, and Model.cm becomes ADULT.
            Assert.True(run.player.RunUntil(() => run.player.Find("ProjectTipView") == null, 5));
            Assert.Equal((int)CmEnum.ADULT, Model.cm);

            // The anti-addiction reminder at one hour counts for minors only.
            Model.cm = (int)CmEnum.UNDER_AGE;
            // The duration is set one second short of an hour. The reminder naming the hour
            // appears within the wait for its label.
            Model.onlineDuration = 3599;
            Assert.Contains("1小时", text(run, "ErrorcodeTipView/labTip"));
        }
    }

    [Fact]
    public void TipsShowRewardCountdownAndConfirm()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            CommonItem coin = new CommonItem();
            coin.ItemType = ITEM_TYPE.COIN;
            coin.ItemNum = 50;
            Proxy.rewardTipProxy.updateReward(new List<CommonItem> { coin });
            Proxy.rewardTipProxy.show();
            // The reward tip shows the coin's ItemNum as its count.
            Assert.Equal("50", text(run, "RewardTipView/rewardGrid/rewardItem/labCount"));
            Proxy.rewardTipProxy.hide();

            Proxy.countdownTipProxy.show();
            Proxy.countdownTipProxy.showCancel();
            run.player.RunFor(2.1f);
            // After 2.1 seconds the countdown label reads 0:02. Cancel sends a TeamDelMatch
            // request.
            Assert.Equal("0:02", text(run, "CountdownTipView/labCountdown"));
            run.player.Run("click CountdownTipView/btnCancel");
            Assert.NotNull(NetManager.Instance.getRqstMessage(MSG.TeamDelMatch));
            Proxy.countdownTipProxy.hide();

            bool ok = false;
            // clickOk is set before show, and confirming the dialog calls it.
            Proxy.commonTipProxy.view.clickOk = () => ok = true;
            Proxy.commonTipProxy.view.show("sure?");
            Assert.Equal("sure?", text(run, "ErrorcodeTipView/labTip"));
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            Assert.True(ok);

            run.player.Run("hover indexSceneMyUserItem");
            // Hovering the user item shows a description tip, and a module's btnTip opens an
            // introduction with a non-empty title.
            Assert.Contains("个人信息", text(run, "DescTipView/labDesc"));
            run.player.Run("click modelGrid/item0/btnTip");
            Assert.NotEqual("", text(run, "IntroduceTipView/title/labTitle"));
        }
    }

    [Fact]
    public void LobbyAsksForMusicAndButtonsForTheClickSound()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // foreGround holds two audio sources. The first plays the lobby music main_1.mp3. The
            // second stays silent until a button click, here the dialog's confirm.
            AudioSource[] music = run.waitFor("foreGround").GetComponents<AudioSource>();
            Assert.True(music[0].isPlaying);
            Assert.Equal("main_1.mp3", music[0].clip.name);
            Assert.False(music[1].isPlaying);
            Proxy.errorcodeTipProxy.show("x", null, null);
            run.player.Run("click ErrorcodeTipView/btn/btnSure");
            Assert.True(music[1].isPlaying);
        }
    }

    [Fact]
    public void RedDotsFollowLoginAndNotice()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // All five red dots appear after login. Deleting every mail and going back must leave
            // the mail button present and its dot gone.
            foreach (string dot in new[] { "mail/mailRed", "achievement/achievementRed", "daily/taskDailyRed", "sign/signRed", "activity/activityRed" })
            {
                run.waitFor(dot);
            }
            run.player.Run("click mail");
            run.waitFor("mailInfoGrid/mailItem[2]/mailTitle");
            run.player.Run("click btnDeleteAll");
            run.waitFor("MailView/mailNull");
            run.player.Run("click MailView/btnBack");
            Assert.True(run.player.RunUntil(() => run.player.Find("normalBtnGrid/mail") != null && run.player.Find("normalBtnGrid/mail/mailRed") == null, 3));
        }
    }

    [Fact]
    public void GmTestF3LogsInAsItsUserAndEscClosesTheNewestModule()
    {
        using (GameRun run = new GameRun())
        {
            // Boots from login.json under persistentDataPath with GMTest. F3 on the login screen
            // then logs in with ptid tester1.
            run.player.Boot(System.IO.Path.Combine(Application.persistentDataPath, "login.json"), "GMTest");
            run.waitFor("InputIDView/btnSure");
            run.player.Run("key F3");
            run.waitFor("indexSceneMyUserItem/labName");
            Assert.Equal("tester1", NetManager.Instance.getRqstMessage(MSG.Login).request.loginRequest.ptid);
            run.player.Run("click functionBtnGrid/shop");
            run.player.RunFor(1);
            // With the shop open, two modules are listed. The first Escape closes the shop and
            // leaves the lobby module current; the second still leaves the lobby drawn.
            Assert.Equal(2, BaseUIProxy.openingModuleList.Count);
            run.player.Run("key Escape");
            run.player.RunFor(0.5f);
            Assert.Same(Proxy.indexSceneProxy, BaseUIProxy.currentOpeningModule);
            run.player.Run("key Escape");
            run.player.RunFor(0.5f);
            run.waitFor("indexSceneMyUserItem/labName");
        }
    }
}
