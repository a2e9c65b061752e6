using System.Linq;
using GameServer;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The hero screen: guide, heroes, props and decorations, the shop and spar exchange, the buy tip.
/// </summary>
public class HeroTests
{
    private static Account account(GameRun run)
    {
        return run.world.accountOfUid(Model.userVo.uid);
    }

    private static string label(GameRun run, string path)
    {
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    /// <summary>On the open prop tab: the prop item's buy tip, paid in coin.</summary>
    private static void buyTool(GameRun run, string propItem)
    {
        run.player.Run("click " + propItem);
        run.player.Run("click heroPropPanel/btnGrid/btnBuy");
        run.waitFor("shopTipPanel/btnGrid/btnCoin");
        run.player.Run("click shopTipPanel/btnGrid/btnCoin");
        run.player.RunUntil(() => run.player.Find("ShopTipView") == null, 5);
    }

    [Fact]
    public void PropGuideLeadsFromTheTabToEquippingAndIsMarkedDone()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click battle");
            run.player.Run("click tabItem(Clone)[1]");
            buyTool(run, "propItem(Clone)[0]");
            run.player.Run("click HeroView/btnBack");
            // The player reaches level 2, the guide's opening level.
            account(run).user.level = Model.userVo.commonUser.level = 2;
            run.player.Run("click battle");
            run.player.Run("click prop0/btn");
            run.player.Run("click prop1/btn");
            run.player.Run("click prop2/btn");
            Assert.True(run.player.RunUntil(() => account(run).toolGrids[0] == 18 && account(run).marks.Contains(12), 5));
            Assert.Null(run.player.Find("propTips/prop2"));
        }
    }

    [Fact]
    public void ToolBarByButtonDoubleClickAndDragThenClosingSendsTheOptions()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click battle");
            run.player.Run("click tabItem(Clone)[1]");
            buyTool(run, "propItem(Clone)[0]");
            buyTool(run, "propItem(Clone)[1]");
            run.player.Run("click propItem(Clone)[0]");
            run.player.Run("click heroPropPanel/btnGrid/btnEquip");
            Assert.True(run.player.RunUntil(() => account(run).toolGrids[0] == 18, 5));
            run.player.Run("dblclick propItem(Clone)[1]/icon");
            Assert.True(run.player.RunUntil(() => account(run).toolGrids[1] == 19, 5));
            // Dragging a slot's tool onto the other slot swaps them; a double click takes one off.
            run.player.Run("drag toolGrid/toolItem toolGrid/toolItem(Clone)[0]");
            Assert.True(run.player.RunUntil(() => account(run).toolGrids[0] == 19 && account(run).toolGrids[1] == 18, 5));
            run.player.Run("dblclick toolGrid/toolItem(Clone)[0]");
            Assert.True(run.player.RunUntil(() => account(run).toolGrids[1] == 0, 5));
            run.player.Run("hover propItem(Clone)[1]/icon");
            Assert.Contains("飞镖", label(run, "heroDescPanel/labDesc"));
            run.player.Run("click HeroView/btnBack");
            run.player.RunFor(1);
            Assert.Null(run.player.Find("HeroView"));
        }
    }
}
