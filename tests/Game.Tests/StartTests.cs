using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootLoadsBaseDataAndShowsLoginScreenWithServerName()
    {
        using (GameRun run = new GameRun())
        {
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
            Assert.Contains("\"" + Model.userVo.commonUser.name + "\"", screen);
            Assert.StartsWith("Player", Model.userVo.commonUser.name);
            Assert.Contains("moneyGrid", screen);
            Assert.Contains("\"1000\"", screen);
        }
    }

    [Fact]
    public void WithoutServerTheConnectFailsAndRetryShows()
    {
        using (GameRun run = new GameRun(serverUp: false))
        {
            run.waitFor("InputIDView/btnSure");
            run.player.Run("click InputIDView/btnSure");
            run.waitFor("InputIDView/btnConnect", 30);
        }
    }
}
