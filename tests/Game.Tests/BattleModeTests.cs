using System.Linq;
using GameServer;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Every battle mode started as the game starts it, with one human and robots, played to its end
/// by its own rules; the battle is shortened on the battle server while loading.
/// </summary>
public class BattleModeTests
{
    /// <summary>
    /// The mode's prepare room: the lobby's items, the room tab's DIY rooms (by their place in
    /// roomBattleTypes, a robot added), the ranked screen's 1v1 and 2v2, or TWO_VS_ALL, which only an invite opens, through the prepare proxy.
    /// </summary>
    internal static void toPrepare(GameRun run, BATTLE_TYPE type)
    {
        if (type == BATTLE_TYPE.ONE_VS_ALL)
        {
            run.player.Run("click modelGrid/item1");
        }
        else if (type == BATTLE_TYPE.ONE_VS_ONE || type == BATTLE_TYPE.TWO_VS_TWO)
        {
            run.player.Run("click modelGrid/item3");
            run.waitFor("BattleRankView/btnStartOne");
            run.player.Run(type == BATTLE_TYPE.ONE_VS_ONE ? "click BattleRankView/btnStartOne" : "click BattleRankView/btnStartTwo");
        }
        else if (type == BATTLE_TYPE.TWO_VS_ALL)
        {
            Model.battleVo.teamType = TEAM_TYPE.NORMAL__;
            Model.battleVo.battleType = type;
            Proxy.battlePrepareProxy.show();
        }
        else
        {
            run.player.Run("click modelGrid/item2");
            run.player.Run("click tabGrid/item(Clone)");
            run.player.Run("click battleGrid/item[" + Proxy.indexSceneBattleProxy.roomBattleTypes.IndexOf(type) + "]");
            run.waitFor("BattlePrepareView/btnStart");
            // A DIY room starts with someone on each side: a robot on the other.
            run.player.Run("click btnAddRobertRed");
            Assert.True(run.player.RunUntil(() => Proxy.battlePrepareProxy.teamUserList != null && Proxy.battlePrepareProxy.teamUserList.Count == 2, 5));
        }
        run.waitFor("BattlePrepareView/btnStart");
    }

    [Theory]
    [InlineData(BATTLE_TYPE.ONE_VS_ALL, 2)]
    [InlineData(BATTLE_TYPE.TWO_VS_ALL, 2)]
    [InlineData(BATTLE_TYPE.ONE_VS_ONE, 1)]
    [InlineData(BATTLE_TYPE.TWO_VS_TWO, 1)]
    [InlineData(BATTLE_TYPE.Unlimit, 1)]
    [InlineData(BATTLE_TYPE.BOMB, 1)]
    [InlineData(BATTLE_TYPE.GRAB_BALL, 1)]
    [InlineData(BATTLE_TYPE.FOOTBALL, 1)]
    [InlineData(BATTLE_TYPE.ZOMBIE, 1)]
    public void ModePlaysToItsEndAndItsResult(BATTLE_TYPE type, int resultPrefab)
    {
        using (GameRun run = new GameRun().toLobby())
        {
            toPrepare(run, type);
            Assert.Equal(type, Model.battleVo.battleType);
            run.player.Run("click BattlePrepareView/btnStart");
            Assert.True(run.player.RunUntil(() => { lock (run.battle.battles) { return run.battle.battles.Count > 0; } }, 60));
            lock (run.battle.battles)
            {
                run.battle.battles.Values.Single().duration = 6;
            }
            BattleResultTests.begin(run);
            Assert.Equal(type, Constant.battleType);
            Assert.Contains(SingtonMgr.mapFactory.nowMapId.ToString(), BaseData.OpenBaseMap[(int)type].MapIds.Split('|'));
            // Zombie mode regroups the sides into the zombie (1) and the humans (2).
            int sides = type == BATTLE_TYPE.ZOMBIE ? 2 : BaseData.OpenBaseMap[(int)type].PeoNum / BaseData.OpenBaseMap[(int)type].TeamNum;
            Assert.Equal(sides, HeroManger.Instance.heroMaps.Values.Select(h => h.TeamId).Distinct().Count());
            if (type == BATTLE_TYPE.GRAB_BALL)
            {
                Assert.NotEmpty(SingtonMgr.mapFactory.getBaseBallObjListByTid(1));
                Assert.NotEmpty(SingtonMgr.mapFactory.getBaseBallObjListByTid(2));
            }
            if (type == BATTLE_TYPE.ZOMBIE)
            {
                Assert.Single(HeroManger.Instance.heroMaps.Values, h => h._modelZombieHelper.IsZombie);
                Assert.Equal(4, SingtonMgr.mapFactory.MapPointList.Cast<Point>().Count(p => p != null && p.mapObj != null && p.mapObj.isZhuzi));
            }

            // Time up: each mode's own result check, BattleFinish, the game server's BattleEnd.
            run.waitFor("battleResult" + resultPrefab, 120);
            Assert.False(AppDelegate.gameStart);
            Assert.NotEqual(0, BattleUIController.Instance.battleResultInt);
        }
    }
}
