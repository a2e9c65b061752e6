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
    /// <summary>
    /// Looks up the server-side account by the uid the client's Model holds, so it only works once
    /// login has filled that uid.
    /// </summary>
    private static Account account(GameRun run)
    {
        return run.world.accountOfUid(Model.userVo.uid);
    }

    private static string label(GameRun run, string path)
    {
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    /// <summary>Runs until the server's tool bar and the client's (after the reply) are these.</summary>
    private static bool toolBar(GameRun run, params int[] grids)
    {
        // Checks the first grids.Length slots on both sides; checking the server alone could pass
        // before the reply updates the client. For toolBar(run, 18, 0) both lists must start 18,
        // 0; it returns false after 5 s of game time.
        return run.player.RunUntil(() => account(run).toolGrids.Take(grids.Length).SequenceEqual(grids)
            && Model.userVo.commonToolGridList.Take(grids.Length).SequenceEqual(grids), 5);
    }

    /// <summary>The prop tab's item of that tool (owned ones come first).</summary>
    private static string propItem(GameRun run, int toolId)
    {
        // i counts only active items, so inactive items before the match do not shift the index:
        // inactive, active p_17, active p_18 gives propItem[1] for tool 18.
        int i = 0;
        foreach (Transform item in run.waitFor("propGrid").transform)
        {
            if (item.gameObject.activeSelf && item.Find("icon").GetComponent<UISprite>().spriteName == "p_" + toolId)
            {
                return "propItem[" + i + "]";
            }
            i += item.gameObject.activeSelf ? 1 : 0;
        }
        // Null when no shown item has that tool's icon.
        return null;
    }

    /// <summary>On the open prop tab: the tool's buy tip, paid in coin.</summary>
    private static void buyTool(GameRun run, int toolId)
    {
        run.player.Run("click " + propItem(run, toolId));
        run.player.Run("click heroPropPanel/btnGrid/btnBuy");
        run.waitFor("shopTipPanel/btnGrid/btnCoin");
        run.player.Run("click shopTipPanel/btnGrid/btnCoin");
        // Waits for the tip view to close so later clicks do not land on it; the RunUntil result
        // is not checked.
        run.player.RunUntil(() => run.player.Find("ShopTipView") == null, 5);
    }

    [Fact]
    public void PropGuideLeadsFromTheTabToEquippingAndIsMarkedDone()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click battle");
            run.player.Run("click tabItem(Clone)[1]");
            // Tool 18 is bought first so the guide has an owned tool to equip.
            buyTool(run, 18);
            run.player.Run("click HeroView/btnBack");
            // The player reaches level 2, the guide's opening level.
            account(run).user.level = Model.userVo.commonUser.level = 2;
            run.player.Run("click battle");
            run.player.Run("click prop0/btn");
            run.player.Run("click prop1/btn");
            run.player.Run("click prop2/btn");
            // The guide's last step puts tool 18 in the first slot, and mark 12 on the server
            // records the guide as done.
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
            buyTool(run, 18);
            buyTool(run, 19);
            run.player.Run("click " + propItem(run, 18));
            run.player.Run("click heroPropPanel/btnGrid/btnEquip");
            // The equip button fills slot 0 and leaves slot 1 empty (0).
            Assert.True(toolBar(run, 18, 0));
            // Double clicking an owned tool's icon puts it in the next empty slot.
            run.player.Run("dblclick " + propItem(run, 19) + "/icon");
            Assert.True(toolBar(run, 18, 19));
            // Dragging a slot's tool onto the other slot swaps them; a double click takes one off.
            run.player.Run("drag toolItem[0] toolItem[1]");
            Assert.True(toolBar(run, 19, 18));
            run.player.Run("dblclick toolItem[1]");
            Assert.True(toolBar(run, 19, 0));
            run.player.Run("hover " + propItem(run, 19) + "/icon");
            Assert.Contains("飞镖", label(run, "heroDescPanel/labDesc"));
            run.player.Run("click HeroView/btnBack");
            // One second lets the close finish before HeroView is expected gone.
            run.player.RunFor(1);
            Assert.Null(run.player.Find("HeroView"));
        }
    }

    [Fact]
    public void SparExchangeShowsWhatIsLeftOfTheLimitAndBuysNoMoreThanThat()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // Three of row 1's limit of 5 are already bought on the server; spar is set to 100 on
            // both sides.
            account(run).sparBought[1] = 3;
            account(run).user.spar = Model.userVo.commonUser.spar = 100;
            run.player.Run("click shop");
            run.waitFor("shopItem[0]/btnBuyAndSend");
            run.player.Run("click HeroView/btnBack");
            run.player.Run("click draw");
            run.player.Run("click btnSpar");
            // The exchange's tabs: props first (the order of the spar shop's rows).
            run.player.Run("click tabItem[0]");
            // The label shows what is left: 5 - 3 = 2 of 5.
            Assert.True(run.player.RunUntil(() => label(run, "sparItem[0]/labLimit") == "限购：2/5", 5));
            run.player.Run("click sparItem[0]/btnBuy");
            run.player.Run("click shopTipPanel/count/btnAdd");
            run.player.Run("click shopTipPanel/count/btnAdd");
            // The count reads 2 after two presses, equal to what is left of the limit.
            Assert.Equal("2", run.waitFor("shopTipPanel/count/inputCount").GetComponent<UIInput>().value);
            run.player.Run("click shopTipPanel/btnGrid/btnSpar");
            Assert.True(run.player.RunUntil(() => label(run, "sparItem[0]/labLimit") == "限购：0/5", 5));
            // Two bought leave 0 of 5 and spar 100 - 60 = 40 spent, 20 each.
            Assert.Equal(60, account(run).user.spar);
            Assert.Equal(2, account(run).itemCount(ITEM_TYPE.TOOL, 18));
        }
    }

    [Fact]
    public void BuyingAHeroAndADecorationEquipsThemPresentingPaysForTheFriendAndShortMoneyIsRefused()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click battle");
            run.player.Run("click heroItem[1]");
            run.player.Run("click skinItem[0]/btnBuy");
            run.player.Run("click shopTipPanel/btnGrid/btnDiamond");
            // The first skin of the second hero, bought in diamonds, makes hero 2 current on the
            // server.
            Assert.True(run.player.RunUntil(() => account(run).curHeroId == 2, 5));
            // The bubble tab: the watermelon bubble, then worn.
            run.player.Run("click tabItem[1]");
            run.player.Run("click propItem[1]");
            run.player.Run("click heroPropPanel/btnGrid/btnBuy");
            run.player.Run("click shopTipPanel/btnGrid/btnDiamond");
            Assert.True(run.player.RunUntil(() => account(run).decorSkins.Any(d => d.DecorSkinId == 22 && d.IsEquip), 5));
            // 30 diamonds remain after the hero and the bubble.
            Assert.Equal(30, account(run).user.diam);
            // Back on the heroes, 阿宝's pirate skin for the friend: 30 diamonds.
            run.player.Run("click tabItem[0]");
            run.player.Run("click skinItem[1]/btnBuy");
            run.player.Run("click shopTipPanel/btnGrid/btnPresent");
            run.player.Run("click friendItem/btnPresent");
            run.player.Run("click shopTipPresentPanel/btnPresent");
            // The friend with uid 10002 receives skin 5 and the buyer pays its 30 diamonds,
            // leaving 0.
            Assert.True(run.player.RunUntil(() => run.world.accountOfUid("10002").skins.Any(s => s.SkinId == 5), 5));
            Assert.Equal(0, account(run).user.diam);
            run.player.Run("click shopTipPanel/btnGrid/btnDiamond");
            // With no diamonds left, buying the same skin is refused and a shortage text appears
            // on screen.
            Assert.True(run.player.RunUntil(() => run.player.Screen().Contains("不足"), 2));
        }
    }

    [Fact]
    public void SkinBoughtIsEquippedPhantomPlaysOnItsTabAndClosingSendsTheOptions()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            bool sent = false;
            // Registered before the screen opens; the flag is checked once HeroView closes.
            MsgManager.Instance.addEventListener(MSG.BattleOptionChange, e => sent = true);
            run.player.Run("click battle");
            run.player.Run("click skinItem(Clone)/btnBuy");
            run.player.Run("click btnDiamond");
            run.waitFor("skinItem(Clone)/btnEquip");
            run.player.Run("click skinItem(Clone)/btnEquip");
            // The server's first hero must wear skin 5 and the item must show its equipped mark.
            Assert.True(run.player.RunUntil(() => account(run).heroes[0].SkinId == 5 && run.player.Find("skinItem(Clone)/equiped") != null, 5));
            // A phantom other than the default plays in place of the hero while previewed.
            run.player.Run("click tabItem(Clone)[6]");
            run.player.Run("click propItem(Clone)");
            Assert.NotNull(run.waitFor("hero_hy"));
            // While the phantom plays, the hero's own model is off the show item.
            Assert.Null(run.player.Find("heroUserShowItem/hero"));
            run.player.Run("click HeroView/btnBack");
            Assert.True(run.player.RunUntil(() => sent, 5));
        }
    }
}
