using System;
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
            // WASD and the arrows walk the hero (a hero boxed in at its spawn may stay put).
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
        }
    }
}
