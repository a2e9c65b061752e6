using UnityEngine;
using Xunit;

/// <summary>
/// The lobby's buttons and mode items, mail, rankings, profiles, the currency bar and the ranked
/// mode screen, played from the Player against the stand-in server.
/// </summary>
public class LobbyTests
{
    private static string text(GameRun run, string path)
    {
        // Waits up to waitFor's default 10 s and throws with a screen dump if the object never
        // shows.
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    /// <summary>Waits for the object, then clicks it.</summary>
    private static void click(GameRun run, string path)
    {
        // Clicking before the object is shown would miss it.
        run.waitFor(path);
        run.player.Run("click " + path);
    }

    private static void until(GameRun run, string path, string expected)
    {
        // The null check comes first, so the label is read only once the object exists; the
        // failure message carries the screen.
        Assert.True(run.player.RunUntil(() => run.player.Find(path) != null && run.player.Find(path).GetComponent<UILabel>().text == expected, 5),
            path + " is not " + expected + "; screen:\n" + run.player.Screen());
    }

    [Fact]
    public void EachLobbyButtonOpensItsModule()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // Each row holds the lobby button, an object proving its module opened, and that
            // module's close button.
            string[][] buttons = {
                new[] { "mail", "MailView/mailPanel", "MailView/btnBack" },
                new[] { "rank", "RankView/rankInfoPanel/rankInfoItems", "RankView/btnBack" },
                new[] { "achievement", "Achievement2View", "Achievement2View/btnBack" },
                new[] { "daily", "TaskDailyTipView", "TaskDailyTipView/btnClose" },
                new[] { "sign", "SignInView", "SignInView/closeBtn" },
                new[] { "battle", "HeroView/heroSelectPanel", "HeroView/btnBack" },
                new[] { "shop", "HeroView/heroShopPanel", "HeroView/btnBack" },
                new[] { "family", "ArmyView", "ArmyView/btnBack" },
                new[] { "draw", "DrawView", "DrawView/btnBack" },
                new[] { "activity", "LuckyActivityView", "LuckyActivityView/btnClose" },
                new[] { "weDuan", "WeDuanView", "WeDuanView/btnClose" },
            };
            foreach (string[] button in buttons)
            {
                // Waiting for the lobby again each round lets the previous module finish closing
                // before the next click.
                run.waitFor("IndexSceneView/activityBtnGrid");
                click(run, button[0]);
                run.waitFor(button[1]);
                click(run, button[2]);
                // The opened object must go away within 5 s, or the button's name is reported.
                Assert.True(run.player.RunUntil(() => run.player.Find(button[1]) == null, 5), button[0] + " did not close");
            }
        }
    }

    [Fact]
    public void ModeItemsOpenBattleListRankedScreenOrPrepare()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            click(run, "modelGrid/item2");
            run.waitFor("IndexSceneBattleView/battleItems/battleGrid");
            click(run, "IndexSceneBattleView/tab/tabGrid/item[1]");
            // The selected tab's label confirms the room tab is now shown.
            until(run, "IndexSceneBattleView/tab/tabGrid/item[1]/labSelectedName", "创建房间");
            // The room tab's 1v1 item opens the ranked screen, as the lobby's does.
            click(run, "battleGrid/item[" + Proxy.indexSceneBattleProxy.roomBattleTypes.IndexOf(protocol.BATTLE_TYPE.ONE_VS_ONE) + "]");
            click(run, "BattleRankView/btnBack");
            click(run, "IndexSceneBattleView/btnBack");
            run.waitFor("IndexSceneView/modelGrid");
            click(run, "modelGrid/item3");
            // A new player has 0 of the 1100 points shown on the ranked screen.
            Assert.Equal("0/1100分", text(run, "BattleRankView/rank/labRankSlider"));
            click(run, "BattleRankView/btnBack");
            run.waitFor("IndexSceneView/modelGrid");
            click(run, "modelGrid/item1");
            // The first mode item opens battle prepare with the personal mode sprite type_1.
            Assert.Equal("type_1", run.waitFor("BattlePrepareView/currentModel/personal").GetComponent<UISprite>().spriteName);
        }
    }

    [Fact]
    public void MailIsReadClaimedAndDeletedUntilTheBoxIsEmpty()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            click(run, "mail");
            // The daily login mail sits second in the list.
            until(run, "mailInfoGrid/mailItem[1]/mailTitle", "每日登录奖励");
            click(run, "mailInfoGrid/mailItem[1]");
            until(run, "mailContentPanel/mailContent", "今天也来了，这是你的金币。");
            // Reading the mail switches its icon to the open sprite.
            Assert.True(run.player.RunUntil(() => run.player.Find("mailItem[1]/mailIsOpen").GetComponent<UISprite>().spriteName == "mailIcon_open", 5));
            click(run, "btnGetTheReward");
            until(run, "RewardTipView/rewardGrid/rewardItem/labCount", "100");
            click(run, "RewardTipView/btnClose");
            Assert.Null(run.player.Find("RewardTipView"));
            // Claiming adds the 100 gold shown in the reward tip and closes the mail's content.
            Assert.Equal(100, Model.userVo.commonUser.gold);
            Assert.Null(run.player.Find("mailContentPanel"));
            click(run, "mailItem[0]/selectedMail");
            click(run, "btnDeleteSelected");
            Assert.True(run.player.RunUntil(() => Model.mailVo.commonMailList.Count == 2, 5));
            // Deleting the selected mail leaves two in the client's list, and coin is expected at
            // 1500 afterwards.
            Assert.Equal(1500, Model.userVo.commonUser.coin);
            click(run, "btnDeleteAll");
            // An empty box shows mailNull in place of the mail panel.
            run.waitFor("MailView/mailNull");
            Assert.Null(run.player.Find("MailView/mailPanel"));
        }
    }

    [Fact]
    public void RankTabsLadderTierNearListPagingGuildsAndProfile()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            click(run, "rank");
            until(run, "rankInfoGrid/rankInfoItem[0]/two", "Bomber01");
            click(run, "tab2");
            run.waitFor("rankPanel/rankGrid");
            // A new player is 15th in the lowest tier: its list shows the top three, a gap, then
            // the rows around the player.
            Assert.Equal("第15名", text(run, "rankItem[0]/rankName/rankTitleLabel"));
            click(run, "rankItem[0]");
            until(run, "rankInfoGrid/rankInfoItem[4]/one", "12");
            // Rows 0 to 2 are the top three and row 3 is the gap row with no rank label, so row 4
            // is rank 12, the first of the rows around 15th.
            Assert.Null(run.player.Find("rankInfoGrid/rankInfoItem[3]/one"));
            click(run, "tab4");
            until(run, "rankInfoPanel/playerInfo/two", Model.userVo.commonUser.name);
            // Dragging the list's end up to its top asks for the next page, after which the
            // player's own row appears at row 24.
            run.player.Run("drag rankInfoItem[18] rankInfoItem[0]");
            until(run, "rankInfoGrid/rankInfoItem[24]/two", Model.userVo.commonUser.name);
            // The second page came back short, so the list has ended: no more is asked for.
            run.player.Run("drag rankInfoItem[24] rankInfoItem[0]");
            // scrollInt staying at 40 shows no third page was asked for.
            Assert.Equal(40, Proxy.rankProxy.scrollInt);
            click(run, "tab5");
            until(run, "rankInfoGrid/rankInfoItem[0]/two", "Bomb Squad");
            click(run, "rankInfoItem[0]");
            // Clicking a guild row opens its chief's profile.
            until(run, "UserView/userDataPanel/userDataDetailItem/labName", "Chief1");
            // Back from the profile and out: the lobby's next opening shows tab 1's list.
            click(run, "UserView/btnBack");
            click(run, "RankView/btnBack");
            click(run, "rank");
            // Reopening the rankings shows tab 1's list again, not the last tab used.
            until(run, "rankInfoGrid/rankInfoItem[0]/two", "Bomber01");
        }
    }

    [Fact]
    public void ProfileOwnAndOthersHeadBuyRenameSeasonAndReplay()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            click(run, "mail");
            until(run, "mailInfoGrid/mailItem[0]/mailTitle", "欢迎来到游戏");
            click(run, "btnDeleteAll");
            // Deleting all mail credits their spar; the head purchase below needs that 200.
            Assert.True(run.player.RunUntil(() => Model.userVo.commonUser.spar == 200, 5));
            click(run, "MailView/btnBack");
            click(run, "indexSceneMyUserItem");
            until(run, "UserView/tab/tabGrid/item[3]/labName", "设置");
            click(run, "btnHead");
            run.waitFor("headGrid/item[2]/locked");
            click(run, "headGrid/item[2]");
            click(run, "userHeadBuyPanel/btnSure");
            // The lock goes once the server confirms the purchase.
            Assert.True(run.player.RunUntil(() => run.player.Find("headGrid/item[2]/locked") == null, 5));
            click(run, "headGrid/item[2]");
            click(run, "userHeadPanel/btnSure");
            run.waitFor("headGrid/item[2]/adorned");
            // Equipping sets the client's head image to 1002.
            Assert.Equal(1002, Model.userVo.commonUser.headImage);
            // The currency bar's fourth item reads 100 after the head is paid for.
            Assert.Equal("100", text(run, "UserMoneyView/moneyGrid/item[3]/labCount"));
            click(run, "userHeadPanel/btnClose");
            click(run, "btnChangeName");
            // Types the new name into the rename panel's input.
            run.player.Run("type userChangeNamePanel/inputID Bomberman");
            click(run, "userChangeNamePanel/btnSure");
            until(run, "userDataDetailItem/labName", "Bomberman");
            click(run, "UserView/tab/tabGrid/item[2]");
            until(run, "userSeasonPanel/season/rank/labRankSlider", "0/1100分");
            // The season tab shows the ranked score without opening the ranked screen.
            Assert.Null(run.player.Find("BattleRankView"));
            click(run, "UserView/btnBack");

            // Opens another player's profile straight through the proxy, with no lobby click.
            Proxy.userProxy.show(run.world.accountOfUid("10001").uid);
            until(run, "userDataDetailItem/labName", "Rival");
            Assert.Null(run.player.Find("userDataPanel/btn"));
            // Another player's profile has no edit button and four tabs.
            Assert.Equal(4, View.userView.tabList.Count);
            click(run, "UserView/tab/tabGrid/item[1]");
            run.waitFor("scoreGrid/item[0]/btnLook");
            click(run, "scoreGrid/item[0]/btnLook");
            // A record's replay button opens the battle result view.
            run.waitFor("battleResult1(Clone)/Image_middle");
        }
    }

    [Fact]
    public void CurrencyBarFollowsEachUpdateAndRefusedBuyChangesNothing()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            click(run, "indexSceneMyUserItem");
            click(run, "btnHead");
            run.waitFor("headGrid/item[2]/locked");
            click(run, "headGrid/item[2]");
            click(run, "userHeadBuyPanel/btnSure");
            // With no mail spar claimed, the head purchase is refused and an error tip opens.
            run.waitFor("ErrorcodeTipView");
            Assert.Contains("货币不足", run.player.Screen());
            // The refused purchase leaves the head locked.
            Assert.NotNull(run.player.Find("headGrid/item[2]/locked"));
            // A client-side update adds 7 diamonds with no server message; the bar follows it, 100
            // + 7 = 107.
            Model.userVo.update(new protocol.CommonUpdate { addItemList = { new protocol.CommonItem { ItemType = protocol.ITEM_TYPE.DIAM, ItemNum = 7 } } });
            Assert.Equal("107", text(run, "UserMoneyView/moneyGrid/item[0]/labCount"));
        }
    }

    [Fact]
    public void RankedScreenStartsOneOrTwoAndOpensTheLadder()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            click(run, "modelGrid/item3");
            run.waitFor("BattleRankView/btnMaxRank");
            click(run, "btnMaxRank");
            // The ladder opened from the ranked screen shows a new player's tier label.
            until(run, "rankPanel/ScoreButton/scoreLabel2", "青铜");
            click(run, "RankView/btnBack");
            click(run, "BattleRankView/btnStartTwo");
            run.waitFor("BattlePrepareView");
            // The two-player start opens battle prepare with the 2v2 type set in the client's
            // battle model.
            Assert.Equal(protocol.BATTLE_TYPE.TWO_VS_TWO, Model.battleVo.battleType);
        }
    }
}
