using System;
using System.Linq;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The grab-ball and zombie modes played to their own end (not the time-up) in a DIY room with
/// robots, which stand still (Constant.isDebugModel 2); my hero moves by keys, set beside its goal
/// with updatePos where boxes are in the way.
/// </summary>
public class GrabBallZombieTests
{
    static HeroController toRoomBattle(GameRun run, BATTLE_TYPE type)
    {
        BattleResultTests.toRoomBattle(run, type);
        Constant.isDebugModel = 2;
        return HeroManger.Instance.getMyHero();
    }

    /// <summary>Holds the key until the condition holds (or 3 s); the contacts of a set place settle first.</summary>
    static bool walk(GameRun run, string key, Func<bool> until)
    {
        run.player.RunFor(0.1f);
        run.player.Run("keydown " + key);
        bool done = run.player.RunUntil(until, 3);
        run.player.Run("keyup " + key);
        run.player.RunFor(0.1f);
        return done;
    }

    /// <summary>The result panel of my battle's end, shown long before the time-up.</summary>
    static void resultShown(GameRun run, int result)
    {
        Assert.True(run.player.RunUntil(() => !AppDelegate.gameStart, 5));
        Assert.True(AppDelegate.curFrame < BaseData.OpenBaseMap[(int)Constant.battleType].BattleTime * 60 / 2);
        Assert.Equal(result, BattleUIController.Instance.battleResultInt);
        run.waitFor("battleResult1/Image_result", 30);
        Assert.Equal("battleResult/icon_result" + result, run.player.Find("battleResult1/Image_result").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void GrabBallWonByCarryingTheOtherBasesBunsToMine()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                HeroController me = toRoomBattle(run, BATTLE_TYPE.GRAB_BALL);
                MapController[] bases = SingtonMgr.mapFactory.MapPointList.Cast<Point>()
                    .Where(p => p != null && p.mapObj != null && p.mapObj.isBaseMiddle).Select(p => p.mapObj).ToArray();
                MapController mine = bases.Single(b => b.BaseTeamId == me.TeamId), theirs = bases.Single(b => b.BaseTeamId != me.TeamId);
                int buns = AppDelegate.nowBattleTeamNum;
                Assert.Equal(buns, SingtonMgr.mapFactory.getBaseBallObjListByTid(mine.BaseTeamId).Count);
                // Each base sits beside the map's edge column, free above and below it: down into
                // the base and back up out of it.
                Func<MapController, int> edge = b => b._i < Constant.MapWidth / 2 ? b._i - 1 : b._i + 1;
                for (int i = 1; i <= buns; i++)
                {
                    // Out of the other base, a bun is taken from it.
                    me.updatePos(edge(theirs), theirs._j + 3);
                    Assert.True(walk(run, "S", () => me.propHelper.isDuoBaseMap));
                    Assert.True(walk(run, "W", () => me._modelQBaseHelper.isBall()));
                    Assert.Equal(buns - i, SingtonMgr.mapFactory.getBaseBallObjListByTid(theirs.BaseTeamId).Count);
                    // Into my base, it is put down there.
                    me.updatePos(edge(mine), mine._j + 3);
                    Assert.True(walk(run, "S", () => !me._modelQBaseHelper.isBall()));
                    Assert.Equal(buns + i, SingtonMgr.mapFactory.getBaseBallObjListByTid(mine.BaseTeamId).Count);
                }
                // Twice the team size in my base ends the battle: won.
                resultShown(run, 1);
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void ZombieWinsByCatchingEveryHumanAndEReleasesTheOneItHolds()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // A battle seed that makes my side (team 1) the zombie.
            while (Constant.getRandBySeed(Constant.testStartTime + 1234, 1, BaseData.OpenBaseMap[(int)BATTLE_TYPE.ZOMBIE].PeoNum) != 1)
            {
                Constant.testStartTime++;
            }
            try
            {
                HeroController me = toRoomBattle(run, BATTLE_TYPE.ZOMBIE);
                Assert.True(me._modelZombieHelper.IsZombie);
                HeroController[] humans = HeroManger.Instance.heroMaps.Values.Where(h => h.TeamId == 2).ToArray();
                Assert.Equal(3, humans.Length);
                // The zombie sees only the humans within 3 units of it.
                Assert.True(run.player.RunUntil(() => humans.All(h => h.gameObject.activeSelf == Vector2.Distance(h.MBody.Pos, me.MBody.Pos) < 3), 1));
                int[][] dirs = { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } };
                string[] towards = { "A", "D", "S", "W" };
                foreach (HeroController human in humans)
                {
                    // Set on a free cell beside the human, then walking into it: caught.
                    int x = Mathf.RoundToInt(human.MBody.Pos.x), y = Mathf.RoundToInt(human.MBody.Pos.y);
                    int k = Array.FindIndex(dirs, d => x + d[0] >= 0 && x + d[0] < Constant.MapWidth && y + d[1] >= 0 && y + d[1] < Constant.MapHeight
                        && SingtonMgr.mapFactory.MapPointList[x + d[0], y + d[1]].IsWall == 0 && SingtonMgr.mapFactory.MapPointList[x + d[0], y + d[1]].mapObj == null);
                    me.updatePos(x + dirs[k][0], y + dirs[k][1]);
                    Assert.True(walk(run, towards[k], () => !human.alive));
                    if (human == humans[0])
                    {
                        // Staying by the caught one, the zombie picks it up; E puts it down.
                        Assert.True(run.player.RunUntil(() => me._modelZombieHelper.zhuaPeopleHero == human, 5));
                        Assert.True(human._modelZombieHelper.isBeiZhua);
                        run.player.Run("key E");
                        run.player.RunFor(0.1f);
                        Assert.Null(me._modelZombieHelper.zhuaPeopleHero);
                        Assert.False(human._modelZombieHelper.isBeiZhua);
                        Assert.True(AppDelegate.gameStart);
                    }
                }
                // No human left standing: the zombie's side has won.
                resultShown(run, 1);
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void ACarrierTrappedDropsTheBunWhereItFellAndWalkingOverItTakesItUp()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                HeroController me = toRoomBattle(run, BATTLE_TYPE.GRAB_BALL);
                MapController theirs = SingtonMgr.mapFactory.MapPointList.Cast<Point>()
                    .Single(p => p != null && p.mapObj != null && p.mapObj.isBaseMiddle && p.mapObj.BaseTeamId != me.TeamId).mapObj;
                int x = theirs._i < Constant.MapWidth / 2 ? theirs._i - 1 : theirs._i + 1;
                // My bomb laid on the way out (a carrier lays none): back out of their base with a
                // bun, I stop at it and its flame traps me.
                me.updatePos(x, theirs._j + 3);
                run.player.RunFor(0.1f);
                run.player.Run("key Space");
                Assert.True(walk(run, "S", () => me.propHelper.isDuoBaseMap));
                Assert.True(walk(run, "W", () => me._modelQBaseHelper.isBall()));
                Vector2 at = me.MBody.Pos;
                Assert.True(run.player.RunUntil(() => !me.alive, 5));
                Func<Point> bun = () => SingtonMgr.mapFactory.MapPointList.Cast<Point>().FirstOrDefault(p => p != null && p.propObj != null && p.propObj._Type == 31);
                Assert.True(run.player.RunUntil(() => bun() != null, 15));
                Assert.False(me._modelQBaseHelper.isBall());
                Point cell = bun();
                Assert.Equal(new Vector2(Mathf.RoundToInt(at.x), Mathf.RoundToInt(at.y)), new Vector2(cell.X, cell.Y));
                Assert.True(run.player.RunUntil(() => me.alive, 15));
                run.player.RunFor(0.5f);
                me.updatePos(cell.X, cell.Y + 1);
                Assert.True(walk(run, "S", () => me._modelQBaseHelper.isBall()));
                Assert.Null(cell.propObj);
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }
}
