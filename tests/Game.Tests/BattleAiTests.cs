using System.Collections.Generic;
using System.Linq;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The robots (HeroAiController): the same on every client, their taunts; the phone battle panel.
/// </summary>
public class BattleAiTests
{
    /// <summary>
    /// A GRAB_BALL DIY room (one map) with a robot on the other side, started; the guide done, so no help
    /// tip holds the start.
    /// </summary>
    static void toBattle(GameRun run)
    {
        Model.guideVo.update(1);
        run.player.Run("click modelGrid/item2");
        run.player.Run("click tabGrid/item(Clone)");
        run.player.Run("click battleGrid/item[" + Proxy.indexSceneBattleProxy.roomBattleTypes.IndexOf(BATTLE_TYPE.GRAB_BALL) + "]");
        run.waitFor("BattlePrepareView/btnStart");
        run.player.Run("click btnAddRobertRed");
        Assert.True(run.player.RunUntil(() => Proxy.battlePrepareProxy.teamUserList != null && Proxy.battlePrepareProxy.teamUserList.Count == 2, 5));
        run.player.Run("click BattlePrepareView/btnStart");
        Assert.True(run.player.RunUntil(() => AppDelegate.gameStart, 60));
    }

    /// <summary>The robots' cells at each frame seen up to the given frame, in one battle.</summary>
    static Dictionary<int, string> robotTrace(int frames)
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toBattle(run);
            Dictionary<int, string> trace = new Dictionary<int, string>();
            run.player.RunUntil(() =>
            {
                trace[AppDelegate.curFrame] = string.Join(";", HeroManger.Instance.heroMaps.Values.Where(h => h.aiModel).Select(h => h.Uid + "@" + h.MBody.Pos.x.ToString("F3") + "," + h.MBody.Pos.y.ToString("F3")));
                return AppDelegate.curFrame >= frames;
            }, 30);
            return trace;
        }
    }

    [Fact]
    public void RobotsPlayTheSameFromTheSameBattleSeed()
    {
        // GameRun fixes the battle seed (Constant.testStartTime).
        Dictionary<int, string> first = robotTrace(600);
        Dictionary<int, string> second = robotTrace(600);
        int[] both = first.Keys.Intersect(second.Keys).Where(f => f > 220).ToArray();
        Assert.True(both.Length > 300);
        // The robots walk, and at every frame both runs saw, they stand where they stood before.
        Assert.NotEqual(first[both.Min()], first[both.Max()]);
        int differs = both.Where(f => first[f] != second[f]).DefaultIfEmpty(0).Min();
        Assert.True(differs == 0, "from frame " + differs);
    }

    [Fact]
    public void RobotThatFinishesATrappedHeroTauntsOverItsHero()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            Model.guideVo.update(1);
            // Robots finish only players above the newbie protection level (VariableBaseMap[14]).
            lock (run.world)
            {
                run.world.accountOfUid(Model.userVo.uid).user.level = 10;
            }
            run.player.Run("click modelGrid/item3");
            run.waitFor("BattleRankView/btnStartOne");
            run.player.Run("click BattleRankView/btnStartOne");
            run.waitFor("BattlePrepareView/btnStart");
            run.player.Run("click BattlePrepareView/btnStart");
            Assert.True(run.player.RunUntil(() => AppDelegate.curFrame > 300, 60));
            // My hero on the robot's cell (set: walking there takes long), a bomb under both: the
            // robot runs, I am trapped, it comes back and finishes me.
            HeroController me = HeroManger.Instance.getMyHero();
            HeroController robot = HeroManger.Instance.heroMaps.Values.Single(h => h.aiModel);
            me.updatePos(Mathf.RoundToInt(robot.MBody.Pos.x), Mathf.RoundToInt(robot.MBody.Pos.y));
            run.player.Run("key Space");
            // The taunt is a 50% roll of Unity's random: seeded 1, its next roll is below 50.
            Assert.True(run.player.RunUntil(() =>
            {
                UnityEngine.Random.seed = 1;
                return run.player.Find("BattleChatView/emos/item/emo") != null;
            }, 30));
            Assert.False(me.alive);
            Assert.Contains("emo [short_emo_0]", run.player.Screen());
            BattleChatEmoItemVo taunt = (BattleChatEmoItemVo)run.player.Find("BattleChatView/emos/item").GetComponent<BattleChatEmoItem>().data;
            Assert.Equal(robot.Uid, taunt.uid);
        }
    }

    /// <summary>
    /// Only a phone build (Constant.runModel 2) has the phone panel: nothing sets runModel on the desktop.
    /// </summary>
    [Fact]
    public void PhoneBuildChoosesFourKeysOverTheJoystickSavedAndShownInBattle()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            Constant.runModel = 2;
            try
            {
                toBattle(run);
                Assert.True(Model.battleSetVo.isJoystick);
                run.waitFor("battle_joy/NguiJoystick");
                Assert.Null(run.player.Find("battle_joy/battleDirectionPanel"));
                run.player.Run("click battle_joy/btnSet");
                run.waitFor("battleSetPhonePanel/controll/controllGrid/item[1]");
                run.player.Run("click controllGrid/item[1]");
                run.player.Run("click battleSetPhonePanel/btnClose");
                Assert.Equal(0, PlayerPrefs.GetInt(BattleSetVo.keyJoystick));
                Assert.Null(run.player.Find("battle_joy/NguiJoystick"));
                // The right key walks my hero.
                HeroController me = HeroManger.Instance.getMyHero();
                run.player.Run("press battleDirectionPanel/btnRight");
                Assert.True(run.player.RunUntil(() => me.isMoving(), 3));
                run.player.Run("release battleDirectionPanel/btnRight");
                Assert.True(run.player.RunUntil(() => !me.isMoving(), 3));
            }
            finally
            {
                Constant.runModel = 1;
            }
        }
    }

    /// <summary>
    /// A ZOMBIE DIY room whose zombie is a robot: from its spawn it walks the map's lanes to the
    /// humans and catches one (the zombie breaks no boxes, so a spawn shut in by boxes held it).
    /// </summary>
    [Fact]
    public void ZombieRobotLeavesItsSpawnAndCatchesAHuman()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // A battle seed that makes another side (a robot) the zombie.
            while (Constant.getRandBySeed(Constant.testStartTime + 1234, 1, BaseData.OpenBaseMap[(int)BATTLE_TYPE.ZOMBIE].PeoNum) == 1)
            {
                Constant.testStartTime++;
            }
            Model.guideVo.update(1);
            run.player.Run("click modelGrid/item2");
            run.player.Run("click tabGrid/item(Clone)");
            run.player.Run("click battleGrid/item[" + Proxy.indexSceneBattleProxy.roomBattleTypes.IndexOf(BATTLE_TYPE.ZOMBIE) + "]");
            run.waitFor("BattlePrepareView/btnStart");
            run.player.Run("click btnAddRobertRed");
            Assert.True(run.player.RunUntil(() => Proxy.battlePrepareProxy.teamUserList != null && Proxy.battlePrepareProxy.teamUserList.Count == 2, 5));
            run.player.Run("click BattlePrepareView/btnStart");
            Assert.True(run.player.RunUntil(() => AppDelegate.gameStart, 60));
            HeroController zombie = HeroManger.Instance.ZombieHero;
            Assert.True(zombie.aiModel);
            Vector2 spawn = zombie.MBody.Pos;
            Assert.True(run.player.RunUntil(() => HeroManger.Instance.heroMaps.Values.Any(h => h.TeamId != zombie.TeamId && !h.alive), 20));
            Assert.True(Vector2.Distance(spawn, zombie.MBody.Pos) > 2);
        }
    }

    /// <summary>The robots' warnings: a kicked bomb takes off only those its flame put, up to a wall.</summary>
    [Fact]
    public void KickedBombKeepsTheWarningOfABombPastTheWall()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toBattle(run);
            Point[,] map = SingtonMgr.mapFactory.MapPointList;
            System.Func<Point, bool> free = p => p.IsWall == 0 && p.bombObj == null;
            Point a = map.Cast<Point>().First(p => free(p) && p.X + 2 < Constant.MapWidth && map[p.X + 1, p.Y].IsWall != 0 && free(map[p.X + 2, p.Y]));
            Point b = map[a.X + 2, a.Y];
            Point to = map.Cast<Point>().First(p => free(p) && p.Y != a.Y && p.X != b.X);
            SingtonMgr.bombFactory.createBomb(b.X, b.Y, 21, 1);
            SingtonMgr.bombFactory.createBomb(a.X, a.Y, 21, 2);
            SingtonMgr.bombFactory.changeBombListById(Constant.getTyId(a.X, a.Y), Constant.getTyId(to.X, to.Y));
            Assert.Equal(101, b.IsWarn);
        }
    }
}
