using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The feature screens (achievements, draw, guide, hero screen, shops) used from the lobby.
/// </summary>
public class FeatureTests
{
    private static Account account(GameRun run)
    {
        return run.world.accountOfUid(Model.userVo.uid);
    }

    private static string label(GameRun run, string path)
    {
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void AchievementTierLevelRewardAndOldListClaimReachTheirResults()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click achievement");
            run.waitFor("cupItem[0]/red");
            run.player.Run("click cupItem[0]");
            run.player.Run("click tierItem/btnGet");
            Assert.Equal("+10", label(run, "AchievementRewardTipView/achievementTipItem/expTitle"));
            run.player.Run("click AchievementRewardTipView/achievementTipItem/btnGet");
            Assert.Equal(1100, Model.userVo.commonUser.coin);
            // The wins cup: its tier brings the score to level 1, whose reward is then claimable.
            run.player.Run("click cupItem[5]");
            run.player.Run("click tierItem/btnGet");
            run.waitFor("AchievementRewardTipView");
            run.player.Run("click AchievementRewardTipView/achievementTipItem/btnGet");
            run.waitFor("infoPanel/btnGet");
            run.player.Run("click infoPanel/btnGet");
            Assert.True(run.player.RunUntil(() => Model.userVo.commonUser.gold == 10, 5));
            run.player.Run("click Achievement2View/btnBack");
            // A duel reaches a tier: the older list opens on the push and claims it.
            lock (run.world)
            {
                run.world.addAchievementProgress(account(run), 2, 1);
            }
            run.waitFor("AchievementView/achievementItems/achievementGrid/achievementItem/btnGet");
            run.player.Run("click achievementItem/btnGet");
            Assert.True(run.player.RunUntil(() => Model.userVo.commonUser.coin == 1300, 5));
            // Only the older screen's handler took the reply: the newer one's score tip stays shut.
            Assert.Null(run.player.Find("AchievementRewardTipView"));
        }
    }

    [Fact]
    public void AchievementLastLevelRewardIsClaimedAfterTheOthers()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            lock (run.world)
            {
                account(run).achievementScore = 2100;
                for (int id = 1; id <= 13; id++)
                {
                    account(run).levelsClaimed.Add(id);
                }
            }
            run.player.Run("click achievement");
            run.waitFor("infoPanel/btnGet");
            run.player.Run("click infoPanel/btnGet");
            Assert.True(run.player.RunUntil(() => Model.userVo.commonUser.gold == 140, 5));
        }
    }

    [Fact]
    public void DrawPaysTheShownCostShowsConvertedPrizesAndRefusesWhenCoinIsShort()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            run.player.Run("click draw");
            Assert.Equal("900", label(run, "costItem[1]/labCount"));
            run.player.Run("click costItem[0]");
            run.waitFor("drawResultPanel/reward/rewardGrid/rewardItem");
            Assert.Equal(900, Model.userVo.commonUser.coin);
            run.player.RunFor(3);
            run.player.Run("click drawResultPanel");
            run.player.Run("click costItem[1]");
            // Ten prizes from a pool of a few: the owned skins among them come as spar.
            run.waitFor("drawResultPanel/reward/changeTip");
            Assert.True(Model.userVo.commonUser.spar > 0);
            int coin = Model.userVo.commonUser.coin;
            Assert.Equal(account(run).user.coin, coin);
            run.player.RunFor(3);
            run.player.Run("click drawResultPanel");
            // At most 500 won back in coin: another ten-draw is refused and costs nothing.
            run.player.Run("click costItem[1]");
            run.player.RunFor(1);
            Assert.Null(run.player.Find("drawResultPanel"));
            Assert.Equal(coin, account(run).user.coin);
        }
    }

    [Fact]
    public void DrawRulesTipAndModeGuidesShownInTheLobbyUntilMarked()
    {
        using (GameRun run = new GameRun().toLobby())
        {
            // The two open modes' guides point at the lobby's items.
            Assert.Equal(2, run.waitFor("GuideView/modelTips").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
            run.player.Run("click draw");
            run.player.Run("click DrawView/btnTip");
            Assert.Equal("抽奖", label(run, "IntroduceTipView/title/labTitle"));
        }
    }
}
