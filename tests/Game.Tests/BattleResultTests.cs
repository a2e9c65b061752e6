using System;
using System.Linq;
using GameServer;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// A battle's real end (a side wiped out, or the mode's own rule) and what follows it: the
/// result panels, the rank panel's ways back, the used-up tool tip and the played battle in the
/// profile's history.
/// </summary>
public class BattleResultTests
{
    /// <summary>Lobby -> the ranked screen's 1v1 -> start: matched with one robot, begun.</summary>
    static void toDuel(GameRun run)
    {
        run.player.Run("click modelGrid/item3");
        run.waitFor("BattleRankView/btnStartOne");
        run.player.Run("click BattleRankView/btnStartOne");
        run.waitFor("BattlePrepareView/btnStart");
        run.player.Run("click BattlePrepareView/btnStart");
        begin(run);
    }

    /// <summary>Loaded and begun, past the first battle's help tip.</summary>
    internal static void begin(GameRun run)
    {
        Assert.True(run.player.RunUntil(() => Proxy.battleLoadingProxy.isBattleBegin && HeroManger.Instance != null, 60));
        // A new player's battles wait behind the help tip until it is first closed.
        run.player.RunUntil(() => AppDelegate.gameStart || run.player.Find("NewUserTipView/btnClose") != null, 10);
        if (!AppDelegate.gameStart)
        {
            run.player.Run("click NewUserTipView/btnClose");
        }
        Assert.True(run.player.RunUntil(() => AppDelegate.gameStart, 10));
    }

    /// <summary>
    /// The robot stands still (its AI off); my bomb goes down under me on a free cell out of the
    /// robot's row and column, then the robot and I swap places: the blast traps the robot, the
    /// trap runs out and it is finished.
    /// </summary>
    static HeroController bombTheRobot(GameRun run, HeroController robot = null)
    {
        HeroController me = HeroManger.Instance.getMyHero();
        robot = robot ?? HeroManger.Instance.heroMaps.Values.Single(h => h.aiModel);
        robot.aiModel = false;
        Vector2 its = robot.MBody.Pos;
        Point away = SingtonMgr.mapFactory.MapPointList.Cast<Point>().First(p => p != null && p.mapObj == null && p.bombObj == null
            && p.X != Mathf.RoundToInt(its.x) && p.Y != Mathf.RoundToInt(its.y));
        me.updatePos(away.X, away.Y);
        run.player.Run("key Space");
        run.player.RunFor(0.2f);
        Vector2 mine = me.MBody.Pos;
        me.updatePos(its.x, its.y);
        robot.updatePos(mine.x, mine.y);
        return robot;
    }

    /// <summary>Runs until the result panel's exp and coin have counted up to the server's BattleEnd.</summary>
    static BattleEndResponse resultShown(GameRun run, string panel, string down)
    {
        run.waitFor(panel + "/Image_result", 30);
        BattleEndResponse end = BattleResultData.Instance.battleEndResponse;
        Assert.True(run.player.RunUntil(() => run.player.Find(panel + "/" + down + "2/Text_add").GetComponent<UILabel>().text == "+" + end.addCoin
            && run.player.Find(panel + "/" + down + "1/Text_add").GetComponent<UILabel>().text == "+" + end.addExp, 10), run.player.Screen());
        Assert.True(end.addExp > 0 && end.addCoin > 0);
        return end;
    }

    [Fact]
    public void DuelWonByFinishingTheRobotShowsTheWinThenTheRankPanelLeadsBackToTheTeam()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toDuel(run);
            int coin = Model.userVo.commonUser.coin;
            HeroController robot = bombTheRobot(run);
            // Long before the 180 s are up: the robot's side wiped out.
            Assert.True(run.player.RunUntil(() => !AppDelegate.gameStart, 15));
            Assert.True(robot.deadCurFrame > 0);
            Assert.Equal(1, BattleUIController.Instance.battleResultInt);
            BattleEndResponse end = resultShown(run, "battleResult1", "Image_middle/Image_down");
            Assert.Equal("battleResult/icon_result1", run.player.Find("battleResult1/Image_result").GetComponent<UISprite>().spriteName);
            // The first duel reaches the duels' first tier: the older achievement list opens on the push.
            Assert.True(run.player.RunUntil(() => System.Text.RegularExpressions.Regex.IsMatch(run.player.Screen(),
                "titleLabel \"对决新手之星\"\\s*decLabel \"[^\"]*\\( 1/1 \\)[^\"]*\"\\s*btnGet"), 5), run.player.Screen());
            lock (run.world)
            {
                Assert.Equal(run.world.accountOfUid(Model.userVo.uid).user.coin, Model.userVo.commonUser.coin);
            }
            Assert.True(Model.userVo.commonUser.coin > coin);
            // Ranked: leaving the result opens the rank panel; its second button goes back to the team.
            run.player.Run("click battleResult1/Button1");
            run.waitFor("battleResult3/Scrollbar/Text");
            run.player.RunFor(0.5f);
            Assert.Null(run.player.Find("battleResult1"));
            run.player.Run("click battleResult3/Button2");
            run.waitFor("BattlePrepareView/btnStart", 10);
            Assert.Equal(BATTLE_TYPE.ONE_VS_ONE, Model.battleVo.battleType);
            Assert.Equal(Model.userVo.commonUser.name, run.player.Find("BattlePrepareView/user/userGrid/item/name/labName").GetComponent<UILabel>().text);
            Assert.Null(run.player.Find("battleResult3"));
        }
    }

    [Fact]
    public void DuelLostByBeingFinishedShowsTheLossThenTheRankPanelLeadsBackToTheLobby()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toDuel(run);
            HeroManger.Instance.heroMaps.Values.Single(h => h.aiModel).aiModel = false;
            // My own bomb under me: trapped, the trap runs out, my side is wiped out.
            run.player.Run("key Space");
            Assert.True(run.player.RunUntil(() => !AppDelegate.gameStart, 15));
            Assert.Equal(2, BattleUIController.Instance.battleResultInt);
            resultShown(run, "battleResult1", "Image_middle/Image_down");
            Assert.Equal("battleResult/icon_result2", run.player.Find("battleResult1/Image_result").GetComponent<UISprite>().spriteName);
            run.player.Run("click battleResult1/Button1");
            run.waitFor("battleResult3/Scrollbar/Text");
            run.player.RunFor(0.5f);
            run.player.Run("click battleResult3/Button1");
            run.waitFor("indexSceneMyUserItem/labName", 10);
            Assert.Null(run.player.Find("BattlePrepareView"));
            Assert.Null(run.player.Find("battleResult3"));
        }
    }

    /// <summary>The duel won, its result, the rank panel, back to the lobby.</summary>
    static void wonDuelBackToLobby(GameRun run)
    {
        bombTheRobot(run);
        resultShown(run, "battleResult1", "Image_middle/Image_down");
        run.player.Run("click battleResult1/Button1");
        run.waitFor("battleResult3/Scrollbar/Text");
        run.player.RunFor(0.5f);
        run.player.Run("click battleResult3/Button1");
        run.waitFor("indexSceneMyUserItem/labName", 10);
    }

    [Fact]
    public void PlayedBattleShowsInTheProfilesHistoryAndModeCounts()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toDuel(run);
            wonDuelBackToLobby(run);
            run.player.Run("click indexSceneMyUserItem");
            run.waitFor("UserView/userDataPanel/userDataShowItem");
            // The mode's counts and the played battle in the history, its record opened from there.
            Assert.True(run.player.RunUntil(() => System.Text.RegularExpressions.Regex.IsMatch(run.player.Screen(),
                "labType \"个人对决\"\\s*labFight \"场次：1\"\\s*labWin \"胜利次数：1\""), 5), run.player.Screen());
            run.player.Run("click UserView/tab/tabGrid/item[1]");
            run.waitFor("scoreGrid/item[0]/btnLook");
            Assert.Equal("个人对决", run.player.Find("scoreGrid/item[0]/labType").GetComponent<UILabel>().text);
            Assert.Equal("1", run.player.Find("scoreGrid/item[0]/labCapture").GetComponent<UILabel>().text);
            Assert.Null(run.player.Find("scoreGrid/item[1]"));
            run.player.Run("click scoreGrid/item[0]/btnLook");
            run.waitFor("battleResult1(Clone)/Image_middle");
            Assert.Equal("battleResult/icon_result1", run.player.Find("battleResult1(Clone)/Image_result").GetComponent<UISprite>().spriteName);
        }
    }

    [Fact]
    public void CarriedToolUsedUpInBattleShowsItsTipBackInTheLobby()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // One shield (22), bought before, carried in the first slot.
            lock (run.world)
            {
                run.world.accountOfUid(Model.userVo.uid).give(null, ITEM_TYPE.TOOL, 22, 1);
            }
            new ToolEquipRqst(0, 22).send();
            Assert.True(run.player.RunUntil(() => Model.userVo.commonToolGridList[0] == 22, 5));
            toDuel(run);
            run.player.Run("key Alpha1");
            Assert.True(run.player.RunUntil(() => Model.userVo.commonToolGridList[0] == 0, 5));
            Assert.Null(run.player.Find("ToolTipView"));
            wonDuelBackToLobby(run);
            Assert.Equal("护盾已用完，要前去购买吗？", run.waitFor("ToolTipView/labTip").GetComponent<UILabel>().text);
        }
    }

    /// <summary>A DIY room of the mode (the room tab's list), a robot added on the other side, started.</summary>
    internal static void toRoomBattle(GameRun run, BATTLE_TYPE type)
    {
        BattleModeTests.toPrepare(run, type);
        run.player.Run("click BattlePrepareView/btnStart");
        begin(run);
    }

    [Fact]
    public void UnlimitEndsAtTheKillsItNeedsThoughTheFinishedRevive()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toRoomBattle(run, BATTLE_TYPE.Unlimit);
            HeroController me = HeroManger.Instance.getMyHero();
            // The robots stand still; each kill is mine: the other side's robot trapped by my bomb,
            // then finished by my touch. It revives, and stays until the kills end the battle.
            System.Collections.Generic.List<HeroController> robots = HeroManger.Instance.heroMaps.Values.Where(h => h.aiModel).ToList();
            robots.ForEach(h => h.aiModel = false);
            Func<HeroController> target = () => robots.FirstOrDefault(h => h.TeamId != me.TeamId && h.alive && h.wudiTime == 0);
            int kills = 0;
            while (AppDelegate.gameStart)
            {
                Assert.True(run.player.RunUntil(() => !AppDelegate.gameStart || target() != null, 15));
                if (!AppDelegate.gameStart)
                {
                    break;
                }
                HeroController robot = bombTheRobot(run, target());
                Assert.True(run.player.RunUntil(() => !robot.alive, 5));
                // Once the flame is out, a moving enemy touching the trapped one finishes it.
                run.player.RunFor(1);
                me.updatePos(robot.MBody.Pos.x, robot.MBody.Pos.y);
                run.player.Run("keydown D");
                Assert.True(run.player.RunUntil(() => me._heroHelper1.getKillNum() > kills, 2));
                run.player.Run("keyup D");
                // The kill banner shows, unless the kill ended the battle.
                Assert.True(!AppDelegate.gameStart || run.player.Find("BattleUILayer/battle_lkill") != null);
                kills++;
            }
            Assert.Equal(BaseData.VariableBaseMap[15].intValue, kills);
            Assert.Equal(1, BattleUIController.Instance.battleResultInt);
            run.waitFor("battleResult1/Image_result", 30);
        }
    }
}
