/*
 * Drives the lobby's activity screens end to end through a GameRun. Each test logs in to the
 * lobby, clicks through run.player's scripted commands, and waits on labels and objects by their
 * path. It then checks both the client's Model and Proxy state and the accounts held in run.world.
 * Every change to run.world is made inside lock (run.world), and one setup also writes the
 * client's copy in Model.userVo by hand so both sides agree. Each GameRun is disposed by its using
 * block when the test ends.
 */
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The activity screens (events, sign-in, daily tasks, micro-client awards, the used-up tool tip)
/// used from the lobby.
/// </summary>
public class ActivityTests
{
    /// <summary>
    /// The world's record for the logged-in client, found by the client's uid; tests change it only
    /// inside lock (run.world), and only before opening the screen that should see the change.
    /// </summary>
    private static Account account(GameRun run)
    {
        return run.world.accountOfUid(Model.userVo.uid);
    }

    /// <summary>
    /// Waits for the object at path through run.waitFor, then reads its UILabel text; inside wait
    /// conditions it is re-read on every check, so it follows later changes to the label.
    /// </summary>
    private static string label(GameRun run, string path)
    {
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    /// <summary>Runs until the label at path reads text; fails after 5 s of game time.</summary>
    private static void until(GameRun run, string path, string text)
    {
        // The message argument is evaluated after RunUntil returns, so a failure reports the
        // label's text at the moment the wait gave up.
        Assert.True(run.player.RunUntil(() => label(run, path) == text, 5), path + " is \"" + label(run, path) + "\", not \"" + text + "\"");
    }

    /// <summary>
    /// Claiming the first item leaves 1500 coins. The exchange item then costs the 300 shown on its
    /// labCount: coins go from 1500 - 300 = 1200, diamonds reach 110, and the colour-tagged count
    /// in titleGetLabel shows 2.
    /// </summary>
    [Fact]
    public void LuckyActivityClaimsExchangesAndGoesToBattle()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click activity");
            run.waitFor("LuckyActivityView/activity/activityItems/activityGrid/activityItem/btnGet");
            run.player.Run("click activityItem/btnGet");
            run.waitFor("activityItem/getSprite");
            Assert.Equal(1500, Model.userVo.commonUser.coin);
            // Switching to the other event tab is confirmed by the activityLabel text before the
            // exchange cost is read, so the cost comes from the new tab and not the old one.
            run.player.Run("click infoItem(Clone)");
            until(run, "LuckyActivityView/activityLabel", "参加对战领取奖励，银币可兑换钻石");
            Assert.Equal("300", label(run, "activityItem(Clone)/costRewardItem/labCount"));
            run.player.Run("click activityItem(Clone)/btnGet");
            Assert.True(run.player.RunUntil(() => label(run, "activityItem(Clone)/titleGetLabel").Contains("[00b221]2[-]"), 5));
            Assert.Equal(1200, Model.userVo.commonUser.coin);
            Assert.Equal(110, Model.userVo.commonUser.diam);
            // btnGo leaves for battle preparation, and the Null check proves the activity view is
            // closed rather than hidden behind it.
            run.player.Run("click activityItem/btnGo");
            run.waitFor("BattlePrepareView/btnStart");
            Assert.Null(run.player.Find("LuckyActivityView"));
        }
    }

    /// <summary>
    /// Claiming day 1 leaves 1200 coins. The world's signedOn is then moved back one day, so the
    /// next opening counts as a new day: DayCount reads 2, day 1 shows its Mask, and the second
    /// claim brings diamonds to 110.
    /// </summary>
    [Fact]
    public void SignInClaimsTodayThenTheNextDayTheFollowingOne()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click sign");
            until(run, "dayItem[0]/dayLabel", "第1天");
            run.player.Run("click SignInView/btnGet");
            until(run, "SignInView/btnGet/getLabel", "已领取");
            run.waitFor("dayItem[0]/rewardGet");
            Assert.Equal(1200, Model.userVo.commonUser.coin);
            run.player.Run("click SignInView/closeBtn");
            // A day later the second day is today's: the first one shows as claimed before it.
            lock (run.world)
            {
                // The date must be written before sign is clicked again, because the reopened view
                // is what picks up the new day.
                account(run).signedOn = System.DateTime.Today.AddDays(-1);
            }
            run.player.Run("click sign");
            until(run, "SignInView/btnGet/getLabel", "领取奖励");
            Assert.Equal(2, Proxy.signInProxy.DayCount);
            // The Mask on day 1 is checked while day 2's button reads claimable, so both the
            // claimed and the current day are shown at once.
            run.waitFor("dayItem[0]/Mask");
            run.player.Run("click SignInView/btnGet");
            Assert.True(run.player.RunUntil(() => Model.userVo.commonUser.diam == 110, 5));
        }
    }

    /// <summary>
    /// Claiming the login task leaves 1100 coins and raises the activity bar to 30. That is below
    /// the 50 chest but enough for treasureItem[0]. Its tool then arrives, and the season task
    /// re-sorts to the top once its go has been used.
    /// </summary>
    [Fact]
    public void DailyTasksInOrderClaimFillTheBarOpenChestsAndGoToBattle()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click daily");
            // Claimable first, then unfinished, claimed last.
            until(run, "taskDailyGrid/taskItem[0]/titleLabel", "每日登录");
            // After the claim the list re-sorts, so the same task is read back at row 2 under its
            // clone name; its title proves it moved rather than vanished.
            run.player.Run("click taskItem[0]/btnGet");
            until(run, "TaskDailyTipView/dailyTaskLabel", "30");
            Assert.Equal("每日登录", label(run, "taskDailyGrid/taskItem(Clone)[2]/titleLabel"));
            Assert.Equal(1100, Model.userVo.commonUser.coin);
            // The 50 chest is out of reach: the table's text, nothing sent.
            run.player.Run("click treasureItem(Clone)[0]");
            Assert.Equal("活跃度不足，不能领取", label(run, "TextTipView/textInfos/textInfo/labText"));
            // treasureItem[0] is within reach at 30 points. The first click claims it and shows
            // gettedSprite. The second gets the already-claimed tip, and the chest's pay is
            // checked as one tool 18.
            run.player.Run("click treasureItem[0]");
            run.waitFor("treasureItem[0]/gettedSprite");
            run.player.Run("click treasureItem[0]");
            Assert.True(run.player.RunUntil(() => run.player.Screen().Contains("\"宝箱已经领取过了\""), 5));
            Assert.True(run.player.RunUntil(() => Model.userVo.getItemValue(protocol.ITEM_TYPE.TOOL, 18) == 1, 5));
            // The season task's go shows the season: done, it is claimable first.
            run.player.Run("click taskItem[2]/btnGo");
            run.waitFor("BattleRankView/btnBack");
            run.player.Run("click BattleRankView/btnBack");
            run.player.Run("click daily");
            until(run, "taskDailyGrid/taskItem[0]/titleLabel", "赛季排位");
            // With the season task now first, taskItem[1]'s go opens battle preparation in
            // ONE_VS_ALL mode.
            run.player.Run("click taskItem[1]/btnGo");
            run.waitFor("BattlePrepareView/btnStart");
            Assert.Equal(protocol.BATTLE_TYPE.ONE_VS_ALL, Model.battleVo.battleType);
        }
    }

    /// <summary>
    /// Claiming the first award of the first tab leaves 2000 coins and removes that tab's redTip;
    /// the third tab lists level awards starting at LV1.
    /// </summary>
    [Fact]
    public void WeDuanButtonOpensTabsAndClaimsAward()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click weDuan");
            until(run, "infoGrid/infoItem[0]/Label", "新手礼包");
            run.player.Run("click activityGrid/activityItem[0]/btnGet");
            run.waitFor("activityGrid/activityItem[0]/getSprite");
            Assert.Equal(2000, Model.userVo.commonUser.coin);
            Assert.Null(run.player.Find("infoItem[0]/redTip"));
            // The titleLabel wait confirms the tab switch before the getSprite of a later row is
            // read.
            run.player.Run("click infoItem[2]");
            until(run, "activityGrid/activityItem[0]/titleLabel", "LV1");
            // Level 10's award is out of reach for a level 1 player.
            Assert.Equal("unget", run.waitFor("activityItem(Clone)/getSprite").GetComponent<UISprite>().spriteName);
        }
    }

    /// <summary>
    /// Two slots are loaded with one needle (18) and two darts (19). Reporting one use of each
    /// empties only the needle: 1 - 1 = 0 clears slot 0, while 2 - 1 = 1 keeps 19 in slot 1. The
    /// tip then names the needle, and agreeing opens HeroView on its prop tab.
    /// </summary>
    [Fact]
    public void ToolUsedUpInBattleShowsTipAndAgreeOpensHeroProps()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // The player carries one needle (18) and two darts (19) into battle.
            lock (run.world)
            {
                account(run).toolGrids[0] = 18;
                account(run).toolGrids[1] = 19;
                account(run).give(null, protocol.ITEM_TYPE.TOOL, 18, 1);
                account(run).give(null, protocol.ITEM_TYPE.TOOL, 19, 2);
            }
            // The client's grid copy is set by hand to match the world's, since no lobby refresh
            // happens between this setup and the request.
            Model.userVo.commonToolGridList[0] = 18;
            Model.userVo.commonToolGridList[1] = 19;
            // The battle reports each tool's first use, as BattleUIController does.
            new BattleConsumToolRqst(new System.Collections.Generic.List<protocol.CommonItem> { World.item(protocol.ITEM_TYPE.TOOL, 18, 1), World.item(protocol.ITEM_TYPE.TOOL, 19, 1) }).send();
            // Slot 0 dropping to 0 is the sign the reply has been handled; slot 1 is read only
            // after that.
            Assert.True(run.player.RunUntil(() => Model.userVo.commonToolGridList[0] == 0, 5));
            Assert.Equal(19, Model.userVo.commonToolGridList[1]);
            // Back in the lobby, as BattleResultData.cancelMain does.
            Proxy.toolTipProxy.tryShow();
            until(run, "ToolTipView/labTip", "针已用完，要前去购买吗？");
            // Agreeing both opens HeroView and closes the tip, as the last two checks show.
            run.player.Run("click ToolTipView/btnGrid/btnAgree");
            run.waitFor("HeroView");
            Assert.Equal(HeroTabEnum.prop, Proxy.heroProxy.selectedTab);
            Assert.Null(run.player.Find("ToolTipView"));
        }
    }

    /// <summary>
    /// With the world's event list empty, the activity button shows the no-event tip and no view
    /// opens. With the events back and only 100 coins, the exchange is refused with the currency
    /// error and diamonds stay at 100.
    /// </summary>
    [Fact]
    public void NoOpenEventShowsTipAndShortCoinRefusesExchange()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            System.Collections.Generic.List<protocol.CommonLimitAction> events;
            lock (run.world)
            {
                // The copy is taken before Clear, since Clear empties the same list object that
                // AddRange later refills.
                events = new System.Collections.Generic.List<protocol.CommonLimitAction>(run.world.limitActions);
                run.world.limitActions.Clear();
            }
            run.player.Run("click activity");
            until(run, "TextTipView/textInfos/textInfo/labText", "没有活动信息");
            Assert.Null(run.player.Find("LuckyActivityView"));
            lock (run.world)
            {
                run.world.limitActions.AddRange(events);
                // The coin cut is made together with the restore, before the view is opened, so
                // the exchange button is shown against 100 coins.
                account(run).user.coin = 100;
            }
            run.player.Run("click activity");
            run.waitFor("LuckyActivityView");
            run.player.Run("click infoItem(Clone)");
            until(run, "activityItem(Clone)/btnGet/btnGetLabel", "兑换");
            run.player.Run("click activityItem(Clone)/btnGet");
            until(run, "ErrorcodeTipView/labTip", "货币不足");
            Assert.Equal(100, Model.userVo.commonUser.diam);
        }
    }
}
