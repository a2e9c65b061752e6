using System;
using System.Collections.Generic;
using System.Linq;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Playing a single-human battle (GameModel 2) by keys: items, kicking and throwing bombs, mounts,
/// the plane's drops, a trapped teammate rescued. The robots stand still (Constant.isDebugModel 2) so the
/// hero's walks are its own; items are laid through the game's PropFactory.
/// </summary>
public class BattlePlayTests
{
    static readonly int[][] dirs = { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } };
    static readonly string[] keys = { "D", "A", "W", "S" };

    /// <summary>Lobby -> the mode's prepare room -> start -> begun, the robots frozen.</summary>
    static HeroController toBattle(GameRun run, BATTLE_TYPE type = BATTLE_TYPE.ONE_VS_ALL)
    {
        BattleModeTests.toPrepare(run, type);
        run.player.Run("click BattlePrepareView/btnStart");
        BattleResultTests.begin(run);
        Constant.isDebugModel = 2;
        return HeroManger.Instance.getMyHero();
    }

    static Point cell(int x, int y)
    {
        return x >= 0 && y >= 0 && x < Constant.MapWidth && y < Constant.MapHeight ? SingtonMgr.mapFactory.MapPointList[x, y] : null;
    }

    static Point cellOf(HeroController hero)
    {
        return cell(Mathf.RoundToInt(hero.MBody.Pos.x), Mathf.RoundToInt(hero.MBody.Pos.y));
    }

    static bool free(Point p)
    {
        return p != null && p.mapObj == null && p.bombObj == null;
    }

    /// <summary>Steps from the cell to every free cell reachable from it (the cell itself 0).</summary>
    static Dictionary<Point, int> reach(Point from)
    {
        Dictionary<Point, int> dist = new Dictionary<Point, int> { { from, 0 } };
        Queue<Point> queue = new Queue<Point>();
        queue.Enqueue(from);
        while (queue.Count > 0)
        {
            Point c = queue.Dequeue();
            foreach (int[] d in dirs)
            {
                Point n = cell(c.X + d[0], c.Y + d[1]);
                if (free(n) && !dist.ContainsKey(n))
                {
                    dist[n] = dist[c] + 1;
                    queue.Enqueue(n);
                }
            }
        }
        return dist;
    }

    /// <summary>Walks my hero by the keys, cell by cell, along the shortest free path (or until done).</summary>
    static void walkTo(GameRun run, Point to, Func<bool> done = null)
    {
        HeroController me = HeroManger.Instance.getMyHero();
        done = done ?? (() => false);
        while (cellOf(me) != to && !done())
        {
            Dictionary<Point, int> back = reach(to);
            Point at = cellOf(me);
            Func<int, Point> step = i => cell(at.X + dirs[i][0], at.Y + dirs[i][1]);
            int k = Enumerable.Range(0, 4).Where(i => step(i) != null && back.ContainsKey(step(i))).OrderBy(i => back[step(i)]).First();
            Vector2 next = new Vector2(at.X + dirs[k][0], at.Y + dirs[k][1]);
            run.player.Run("keydown " + keys[k]);
            bool arrived = run.player.RunUntil(() => Vector2.Distance(me.MBody.Pos, next) < 0.1f || done(), 3);
            run.player.Run("keyup " + keys[k]);
            run.player.RunFor(0.05f);
            Assert.True(arrived, "stuck at " + me.MBody.Pos.x + "," + me.MBody.Pos.y + " going to " + next.x + "," + next.y);
        }
    }

    /// <summary>An item of the type on the cell, through the game's factory, shown as the plane shows its drops.</summary>
    static void lay(GameRun run, int type, Point p)
    {
        SingtonMgr.propFactory.createProp(p.Id, type, new Vector2(p.X, p.Y)).setvisibles(true);
        // Grown in after 0.6 s.
        run.player.RunFor(0.7f);
    }

    /// <summary>A free neighbour of the cell.</summary>
    static Point nextTo(Point p)
    {
        return dirs.Select(d => cell(p.X + d[0], p.Y + d[1])).First(free);
    }

    [Fact]
    public void ItemsFromTheGroundAndFromABrokenBoxArePickedUpByWalkingAndQUsesTheHeldOne()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // Carried tools (the hero screen's tool bar): a shield and a remote in slots 1 and 2.
            lock (run.world)
            {
                run.world.accountOfUid(Model.userVo.uid).toolGrids[0] = 22;
                run.world.accountOfUid(Model.userVo.uid).toolGrids[1] = 24;
            }
            try
            {
                HeroController me = toBattle(run);
                Point spawn = cellOf(me);
                Point side = nextTo(spawn);
                float speed = me.getSpeed();
                // More bombs, a longer flame, more speed: each walked over, back and forth.
                lay(run, 1, side);
                walkTo(run, side);
                lay(run, 3, spawn);
                walkTo(run, spawn);
                lay(run, 2, side);
                walkTo(run, side);
                Assert.Equal(2, me.propHelper.maxBombNum);
                Assert.Equal(2, me.propHelper.flameNum);
                Assert.True(me.getSpeed() > speed);
                // The HUD's bomb and flame bars fill a cell each.
                Func<int, int> bar = i => Enumerable.Range(1, 10).Count(j => run.player.Find("panel_left_down/Image" + i + "/Image" + j + "/Image") != null);
                Assert.Equal(2, bar(1));
                Assert.Equal(2, bar(3));
                Assert.Null(side.propObj);

                // A box hiding a bomb item: a bomb beside it, a cell out of the flame, then the item.
                Dictionary<Point, int> reachable = reach(cellOf(me));
                Point box = null, at = null, hide = null;
                foreach (Point p in reachable.Keys)
                {
                    Point b = dirs.Select(d => cell(p.X + d[0], p.Y + d[1])).FirstOrDefault(n => n != null && n.IsWall == 2 && n.mapObj != null);
                    Point h = reachable.Keys.FirstOrDefault(e => e.X != p.X && e.Y != p.Y);
                    if (b != null && h != null)
                    {
                        box = b; at = p; hide = h;
                        break;
                    }
                }
                box.setMapPropId(1);
                walkTo(run, at);
                run.player.Run("key Space");
                run.player.RunFor(0.1f);
                walkTo(run, hide);
                Assert.True(run.player.RunUntil(() => box.mapObj == null && box.propObj != null, 6));
                run.player.RunFor(1);
                walkTo(run, box);
                Assert.True(run.player.RunUntil(() => me.propHelper.maxBombNum == 3, 1));

                // 1 puts the shield on, 2 sets off my bomb at once; the slots empty.
                Assert.Contains("prop_aj1\n              Image_prop [p_22]", run.player.Screen());
                run.player.Run("key Space");
                run.player.RunFor(0.1f);
                Point bombAt = SingtonMgr.mapFactory.MapPointList.Cast<Point>().Single(p => p != null && p.bombObj != null);
                run.player.Run("key Alpha1");
                run.player.RunFor(0.1f);
                Assert.True(me.wudiTime > 0);
                run.player.Run("key Alpha2");
                run.player.RunFor(0.5f);
                Assert.Null(bombAt.bombObj);
                Assert.True(me.alive);
                string hud = run.player.Screen();
                Assert.Contains("prop_aj1\n              Image_prop [p_0]", hud);
                Assert.Contains("prop_aj2\n              Image_prop [p_0]", hud);

                // A mine is not used at once: it is held (the Q slot), Q lays it in front.
                Point here = cellOf(me);
                Point mineAt = nextTo(here);
                lay(run, 12, mineAt);
                walkTo(run, mineAt);
                Assert.Equal(12, me.propHelper.nowCtrlProp);
                hud = run.player.Screen();
                Assert.Contains("Image_prop [p_12]", hud);
                Assert.Contains("Text_num \"x1\"", hud);
                run.player.Run("key Q");
                run.player.RunFor(0.2f);
                Assert.Equal(0, me.propHelper.nowCtrlProp);
                Assert.Contains(SingtonMgr.mapFactory.MapPointList.Cast<Point>(), p => p != null && p.propObj != null && p.propObj.isCtrl && p.propObj._Type == 12);
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void ASpringWithNothingToJumpLeavesTheDartInTheNextSlotCountingItsUses()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            lock (run.world)
            {
                run.world.accountOfUid(Model.userVo.uid).toolGrids[0] = 25;
                run.world.accountOfUid(Model.userVo.uid).toolGrids[1] = 19;
            }
            try
            {
                HeroController me = toBattle(run);
                // On a free cell with a free cell ahead, the spring (1) is not used; the dart (2) is laid.
                Point at = SingtonMgr.mapFactory.MapPointList.Cast<Point>().First(p => free(p) && free(cell(p.X + me.faceDir % 2, p.Y + me.faceDir / 2)));
                me.updatePos(at.X, at.Y);
                run.player.RunFor(0.1f);
                run.player.Run("key Alpha1");
                run.player.RunFor(0.1f);
                Assert.Equal(2, me.propHelper.kXieDaiToolNum[0]);
                run.player.Run("key Alpha2");
                run.player.RunFor(0.1f);
                Assert.Equal(2, me.propHelper.kXieDaiToolNum[1]);
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    /// <summary>Lays each item beside or on the spawn in turn and walks over it.</summary>
    static void pickUp(GameRun run, params int[] types)
    {
        Point spawn = cellOf(HeroManger.Instance.getMyHero());
        Point side = nextTo(spawn);
        for (int i = 0; i < types.Length; i++)
        {
            Point to = i % 2 == 0 ? side : spawn;
            lay(run, types[i], to);
            walkTo(run, to);
        }
    }

    static int bombsOnMap()
    {
        return SingtonMgr.mapFactory.MapPointList.Cast<Point>().Count(p => p != null && p.bombObj != null);
    }

    [Fact]
    public void ABombInAnotherBombsFlameGoesOffWithIt()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                HeroController me = toBattle(run);
                pickUp(run, 1);
                Point first = cellOf(me);
                run.player.Run("key Space");
                run.player.RunFor(0.1f);
                Point second = nextTo(first);
                walkTo(run, second);
                run.player.Run("key Space");
                run.player.RunFor(0.1f);
                Assert.Equal(2, bombsOnMap());
                // The later bomb goes off with the first, not on its own time.
                Assert.True(run.player.RunUntil(() => first.bombObj == null, 5));
                run.player.RunFor(0.1f);
                Assert.Null(second.bombObj);
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void TheGloveThrowsMyStillBombAndTheShoeKicksABombIWalkInto()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                HeroController me = toBattle(run);
                pickUp(run, 5, 6, 1);
                Assert.True(me.propHelper.renPaoPao && me.propHelper.tiPaoPao);
                // Three free cells in a row (the hero set there): a bomb on the middle one, kicked from the first.
                int k = -1;
                Point from = SingtonMgr.mapFactory.MapPointList.Cast<Point>().First(p => free(p) && (k = Array.FindIndex(dirs, d => free(cell(p.X + d[0], p.Y + d[1])) && free(cell(p.X + 2 * d[0], p.Y + 2 * d[1])))) >= 0);
                Point middle = cell(from.X + dirs[k][0], from.Y + dirs[k][1]);
                me.updatePos(middle.X, middle.Y);
                run.player.Run("key Space");
                run.player.RunFor(0.1f);
                Assert.NotNull(middle.bombObj);
                walkTo(run, from);
                run.player.Run("keydown " + keys[k]);
                Assert.True(run.player.RunUntil(() => middle.bombObj == null, 1));
                run.player.Run("keyup " + keys[k]);
                Assert.Equal(1, bombsOnMap());

                // Standing still on my own bomb, the bomb key again throws it ahead.
                walkTo(run, from);
                run.player.RunFor(0.5f);
                Point at = from;
                run.player.Run("key Space");
                run.player.RunFor(0.1f);
                Assert.NotNull(at.bombObj);
                run.player.Run("key Space");
                Assert.True(run.player.RunUntil(() => at.bombObj == null, 1));
                Assert.True(run.player.RunUntil(() => bombsOnMap() == 2, 2));
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void TheOwlMountsTheHeroAtItsOwnSpeedAndTakesTheFirstHit()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                HeroController me = toBattle(run);
                pickUp(run, 8);
                Assert.Equal(8, me.propHelper.isPetRide);
                ToolBaseVo owl = BaseData.ToolBaseMap[8];
                Assert.Equal(BaseData.SpeedBaseMap[me.propHelper.PetRideType == 2 ? owl.Value2 : owl.Value1].Speed, me.getSpeed());
                // My own bomb at my feet: the owl is lost, the hero stays free.
                run.player.RunUntil(() => !me._heroPetHelper.stopPetMove, 3);
                run.player.Run("key Space");
                run.player.RunFor(0.2f);
                Assert.True(run.player.RunUntil(() => me.propHelper.isPetRide == 0, 5));
                run.player.RunFor(0.5f);
                Assert.True(me.alive);
                Assert.Equal(BaseData.SpeedBaseMap[(int)(me.propHelper.startSpeed)].Speed, me.getSpeed());
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void ATrappedTeammateTouchedByMeIsRescued()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                HeroController me = toBattle(run, BATTLE_TYPE.TWO_VS_ALL);
                HeroController mate = HeroManger.Instance.heroMaps.Values.First(h => h.aiModel && h.TeamId == me.TeamId);
                // My bomb under me, then the teammate and I swap places: the blast traps it.
                run.player.Run("key Space");
                run.player.RunFor(0.2f);
                Vector2 mine = me.MBody.Pos;
                me.updatePos(mate.MBody.Pos.x, mate.MBody.Pos.y);
                mate.updatePos(mine.x, mine.y);
                Assert.True(run.player.RunUntil(() => !mate.alive, 5));
                // Once the flame is out, walking into it frees it.
                run.player.RunFor(1);
                me.updatePos(mate.MBody.Pos.x, mate.MBody.Pos.y);
                run.player.Run("keydown D");
                Assert.True(run.player.RunUntil(() => mate.alive, 3));
                run.player.Run("keyup D");
                Assert.Equal(0, mate._heroHelper1.getDeadTimes());
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }

    [Fact]
    public void ThePlaneCrossesAtThirtySecondsAndDropsItemsOnItsRows()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            try
            {
                toBattle(run);
                GameObject plane = BattleUIController.Instance._uiController2.planeImage;
                int before = SingtonMgr.mapFactory.MapPointList.Cast<Point>().Count(p => p != null && p.propObj != null);
                int at = int.Parse(BaseData.VariableBaseMap[1].stringValue.Split('|')[0]) * 60;
                Assert.True(run.player.RunUntil(() => AppDelegate.curFrame > at, 40));
                Assert.True(plane.activeSelf && plane.transform.position.x <= Constant.MapWidth + 1);
                Assert.True(run.player.RunUntil(() => plane.transform.position.x == 100, 15));
                int dropped = SingtonMgr.mapFactory.MapPointList.Cast<Point>().Count(p => p != null && p.propObj != null) - before;
                AirplaneDropBaseVo row = BaseData.AirplaneDropBaseMap.Values.First(r => r.MapId == SingtonMgr.mapFactory.nowMapId && r.ToolId == 1);
                Assert.InRange(dropped, 1, row.ToolNumMax);
            }
            finally
            {
                Constant.isDebugModel = 0;
            }
        }
    }
}
