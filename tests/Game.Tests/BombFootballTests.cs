using System;
using System.Linq;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The timed-bomb and football modes played to their own end (one side left standing) before the
/// time is up, with one human and frozen robots (Constant.isDebugModel 2 once begun).
/// </summary>
public class BombFootballTests
{
    static readonly int[][] dirs = { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } };
    static readonly string[] keys = { "A", "D", "S", "W" };

    /// <summary>A DIY room of the mode, a robot added on the other side, started, the robots frozen.</summary>
    static HeroController toRoomBattle(GameRun run, BATTLE_TYPE type)
    {
        BattleResultTests.toRoomBattle(run, type);
        Constant.isDebugModel = 2;
        return HeroManger.Instance.getMyHero();
    }

    static Point cell(float x, float y)
    {
        int i = Mathf.RoundToInt(x), j = Mathf.RoundToInt(y);
        return i >= 0 && j >= 0 && i < Constant.MapWidth && j < Constant.MapHeight ? SingtonMgr.mapFactory.MapPointList[i, j] : null;
    }

    static bool free(Point p)
    {
        return p != null && p.IsWall == 0 && p.mapObj == null && p.bombObj == null;
    }

    /// <summary>My hero set on a free cell beside the spot, then walked by its key into the spot until done.</summary>
    static void walkInto(GameRun run, Vector2 spot, Func<bool> done)
    {
        HeroController me = HeroManger.Instance.getMyHero();
        int k = Array.FindIndex(dirs, d => free(cell(spot.x + d[0], spot.y + d[1])));
        me.updatePos(Mathf.RoundToInt(spot.x) + dirs[k][0], Mathf.RoundToInt(spot.y) + dirs[k][1]);
        run.player.Run("keydown " + keys[k]);
        Assert.True(run.player.RunUntil(done, 2), "at " + me.MBody.Pos.x + "," + me.MBody.Pos.y + " spot " + spot.x + "," + spot.y + " k" + k);
        run.player.Run("keyup " + keys[k]);
    }

    /// <summary>
    /// Runs until the battle is over by the mode's rule (one side left standing), long before the
    /// time is up; the win or loss of my side shown.
    /// </summary>
    static void endedByItsRule(GameRun run, BATTLE_TYPE type)
    {
        Assert.True(run.player.RunUntil(() => !AppDelegate.gameStart, 60));
        Assert.True(AppDelegate.curFrame < BaseData.OpenBaseMap[(int)type].BattleTime * 60 - 600);
        int myTeam = HeroManger.Instance.getMyHero().TeamId;
        ILookup<bool, HeroController> standing = HeroManger.Instance.heroMaps.Values.ToLookup(h => h.deadCurFrame == 0);
        Assert.Single(standing[true].Select(h => h.TeamId).Distinct());
        int result = standing[true].First().TeamId == myTeam ? 1 : 2;
        Assert.Equal(result, BattleUIController.Instance.battleResultInt);
        run.waitFor("battleResult1/Image_result", 30);
        Assert.Equal("battleResult/icon_result" + result, run.player.Find("battleResult1/Image_result").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void TheTimedBombTakenAndPassedOnByTouchGoesOffOnTheEnemiesTillOneSideIsLeft()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                HeroController me = toRoomBattle(run, BATTLE_TYPE.BOMB);
                HeroManger heroes = HeroManger.Instance;
                Vector2 home = me.MBody.Pos;
                int passes = 0;
                while (AppDelegate.gameStart)
                {
                    // The bomb given to someone alive, shown, its holder's safe time over.
                    Func<HeroController> holder = () => heroes.BombStartHero == string.Empty ? null : heroes.getHeroById(heroes.BombStartHero);
                    Func<bool> ready = () => holder() != null && holder().alive && holder()._modelBombHelper.bombImage.activeSelf && holder()._modelBombHelper.bombModelSafe == 0;
                    Assert.True(run.player.RunUntil(() => !AppDelegate.gameStart || ready(), 40));
                    if (!AppDelegate.gameStart)
                    {
                        break;
                    }
                    // Taken by touching its holder, passed on by touching a standing enemy.
                    if (holder() != me)
                    {
                        walkInto(run, holder().MBody.Pos, () => holder() == me);
                        Assert.True(me._modelBombHelper.bombModelSafe > 0);
                        me.updatePos(home.x, home.y);
                    }
                    HeroController enemy = heroes.heroMaps.Values.First(h => h.TeamId != me.TeamId && h.alive);
                    Assert.True(run.player.RunUntil(ready, 5));
                    Assert.Equal(me, holder());
                    walkInto(run, enemy.MBody.Pos, () => holder() == enemy);
                    passes++;
                    // Away from its blast (5x5 round the holder): it goes off on the enemy, trapped, then finished.
                    me.updatePos(home.x, home.y);
                    // Its countdown on the screen, then it goes off.
                    Assert.True(run.player.RunUntil(() => run.player.Screen().Contains("Sprite_downTime [battleResult/result3_duanwei1]"), 8));
                    Assert.True(run.player.RunUntil(() => !enemy.alive, 2));
                    Assert.True(me.alive);
                    Assert.True(run.player.RunUntil(() => enemy.deadCurFrame > 0, 10));
                }
                Assert.Equal(heroes.heroMaps.Values.Count(h => h.TeamId != me.TeamId), passes);
                Assert.Equal(1, BattleUIController.Instance.battleResultInt);
                endedByItsRule(run, BATTLE_TYPE.BOMB);
                // The bomb, held by me at the end, is taken away with its marks, but not my own arrow.
                Assert.Equal(string.Empty, heroes.BombStartHero);
                Assert.False(me._modelBombHelper.bombImage.activeSelf);
                Assert.True(me.transform.Find("jtSprite").gameObject.activeSelf);
                Assert.Null(run.player.Find("Sprite_downTime"));
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void FootballsKickedAwayAndFallingWavesLeaveOneSideStanding()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                toRoomBattle(run, BATTLE_TYPE.FOOTBALL);
                // Nobody lays bombs; waves fall from the sky, the first at 8 s, some of them red footballs.
                run.player.Run("key Space");
                run.player.RunFor(0.2f);
                Assert.DoesNotContain(SingtonMgr.mapFactory.MapPointList.Cast<Point>(), p => p != null && p.bombObj != null);
                Assert.True(run.player.RunUntil(() => SingtonMgr.mapFactory.MapPointList.Cast<Point>().Any(p => p != null && p.bombObj != null), 10));
                Assert.Equal(BaseData.BombNumBaseMap[1].BubbleNum, SingtonMgr.mapFactory.MapPointList.Cast<Point>().Count(p => p != null && p.bombObj != null));
                // Landed (flown in from the side), one is kicked by walking into it: off across the map.
                Assert.True(run.player.RunUntil(() => SingtonMgr.mapFactory.MapPointList.Cast<Point>().All(p => p == null || p.bombObj == null || p.bombObj.MBody.Active), 3));
                Point ball = SingtonMgr.mapFactory.MapPointList.Cast<Point>().First(p => p != null && p.bombObj != null
                    && dirs.Any(d => free(cell(p.X + d[0], p.Y + d[1]))));
                BombController kicked = ball.bombObj;
                walkInto(run, new Vector2(ball.X, ball.Y), () => ball.bombObj == null);
                Assert.True(run.player.RunUntil(() => Vector2.Distance(kicked.MBody.Pos, new Vector2(ball.X, ball.Y)) >= 7, 3));
                // The waves go on falling, trapping and finishing whoever stands in their flame.
                endedByItsRule(run, BATTLE_TYPE.FOOTBALL);
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void EachFallingWaveTakesTheBombCountOfItsTableRowUpToTheLast()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                toRoomBattle(run, BATTLE_TYPE.FOOTBALL);
                Assert.True(AppDelegate.curFrame < 480);
                // Waves 1 to 7 dropped before the first timed one, the board cleared before each.
                for (int wave = 1; wave <= 7; wave++)
                {
                    foreach (Point p in SingtonMgr.mapFactory.MapPointList.Cast<Point>().Where(p => p != null && p.bombObj != null))
                    {
                        p.bombObj.destoryBody();
                    }
                    SingtonMgr.bombFactory.findBombModel();
                    BombNumBaseVo row = BaseData.BombNumBaseMap.Values.Single(r => wave >= r.TimesMin && wave <= r.TimesMax);
                    Assert.Equal(row.BubbleNum, SingtonMgr.mapFactory.MapPointList.Cast<Point>().Count(p => p != null && p.bombObj != null));
                }
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }
}
