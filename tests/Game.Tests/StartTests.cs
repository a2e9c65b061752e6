/*
 * Drives the whole game through a GameRun per test, which each test disposes at the end of its
 * using block. Each test waits for named UI paths, sends text commands through run.player, and
 * checks the boot, login, lobby, partner sign-in and failed-connect flows against the screen text
 * and the static Model and BaseData.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootLoadsBaseDataAndShowsLoginScreenWithServerName()
    {
        using (GameRun run = new GameRun())
        {
            // The test waits until the login button exists before it checks the data, so the hero
            // map must already be filled by the time the login screen shows.
            run.waitFor("InputIDView/btnSure");
            Assert.True(BaseData.HeroBaseMap.Count > 0);
            Assert.Equal("1", run.player.Find("InputIDView/selectServer/labServer").GetComponent<UILabel>().text);
        }
    }

    [Fact]
    public void LoginOpensLobbyWithNameLevelAndMoney()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            string screen = run.player.Screen();
            // Screen() gives label texts in quotes, so wrapping the name in quotes matches the
            // whole label rather than a substring of another one.
            Assert.Contains("\"" + Model.userVo.commonUser.name + "\"", screen);
            Assert.StartsWith("Player", Model.userVo.commonUser.name);
            Assert.Contains("moneyGrid", screen);
            Assert.Contains("\"1000\"", screen);
        }
    }

    [Fact]
    public void PartnerSignInOpensLobbySwitchLogsInAsOtherLogoutQuits()
    {
        using (GameRun run = new GameRun(partner: true))
        {
            // The sign-in comes once the app runs: Main's Start adds OperateLogin.
            run.player.Step();
            run.player.Run("sdk onLoginSuccess 30000001");
            run.waitFor("indexSceneMyUserItem/labName");
            // The lambda reads the world account of the current uid under a lock on run.world, and
            // it rereads the value on every call so RunUntil can poll it.
            System.Func<string> ptid = () => { lock (run.world) { return run.world.accountOfUid(Model.userVo.uid).ptid; } };
            Assert.Equal("30000001", ptid());
            run.player.Run("sdk onSwitchUserAccountFinished 30000002");
            // RunUntil keeps stepping until the ptid switches or its limit of 10 runs out, and it
            // returns whether the condition was met.
            Assert.True(run.player.RunUntil(() => ptid() == "30000002", 10));
            run.player.Run("sdk onUserAccountLogout 30000002");
            Assert.True(run.player.quitRequested);
        }
    }

    [Fact]
    public void WithoutServerTheConnectFailsAndRetryShows()
    {
        using (GameRun run = new GameRun(serverUp: false))
        {
            run.waitFor("InputIDView/btnSure");
            run.player.Run("click InputIDView/btnSure");
            // With serverUp false, the connect must fail before the retry button appears, so this
            // wait gets a limit of 30.
            run.waitFor("InputIDView/btnConnect", 30);
        }
    }
}
