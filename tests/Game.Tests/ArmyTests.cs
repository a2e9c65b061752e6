/*
 * Drives the game client through its guild screens with player commands ("click", "type", "drag",
 * "key"), each against a GameRun's own in-process world. Each test then checks the client's models
 * (Model, Proxy) and the server's accounts and guilds. open and openAs enter the guild from the
 * lobby, row finds a member's row, and until polls a condition, failing with a screen dump. Each
 * change to the world's accounts or guilds is made inside lock(run.world), and a change meant to
 * show on a panel comes before the panel is opened or reloaded.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The guild: list, search, create and join, chat with its red packets and help requests, the
/// header, members, weekly contribution and the shop, against the stand-in server's seeded guilds
/// ("Bomb Squad": Chief1, Deputy, Miner, Sapper, with a message, a red packet and Miner's request
/// for bricks in its chat).
/// </summary>
public class ArmyTests
{
    /// <summary>
    /// The server-side account of the logged-in player, found by the uid the client holds.
    /// </summary>
    private static Account me(GameRun run)
    {
        return run.world.accountOfUid(Model.userVo.uid);
    }

    private static string text(GameRun run, string path)
    {
        return run.waitFor(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Runs frames until the condition holds, with a limit of 10; on failure the message names what
    /// was awaited and appends the current screen.
    /// </summary>
    private static void until(GameRun run, Func<bool> condition, string what)
    {
        Assert.True(run.player.RunUntil(condition, 10), what + "; screen:\n" + run.player.Screen());
    }

    /// <summary>Lobby -> the guild of the seeded ptid, on the given tab (0 chat, 1 tasks, 2 shop, 3 members).</summary>
    private static GameRun openAs(string ptid, int tab)
    {
        GameRun run = new GameRun(ptid).toLobby();
        run.player.Run("click family");
        run.waitFor("armyShopPanel/armyheroSparPanel");
        run.player.Run("click tab/tabGrid/item[" + tab + "]");
        return run;
    }

    /// <summary>The "menberGrid/item[i]" path of that member's row.</summary>
    private static string row(GameRun run, string name)
    {
        // Counts only active children of the grid, so inactive rows don't shift the index. The
        // lambda assigns i on every poll; -1 means the name isn't shown yet. For example, with
        // active rows Chief1, Deputy and Miner, Miner gives "menberGrid/item[2]".
        int i = -1;
        until(run, () => (i = Array.FindIndex(run.waitFor("menberGrid").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray(),
            t => t.Find("menberName").GetComponent<UILabel>().text == name)) >= 0, name + "'s row");
        return "menberGrid/item[" + i + "]";
    }

    /// <summary>Lobby -> guild list; with join, -> Bomb Squad's panel on its chat.</summary>
    private static GameRun open(bool join, Action<Account> before = null)
    {
        GameRun run = new GameRun().toLobby();
        // before runs after the lobby is reached but before the guild is opened, so the guild
        // screen reads the changed account.
        if (before != null)
        {
            lock (run.world)
            {
                before(me(run));
            }
        }
        run.player.Run("click family");
        run.waitFor("armyListPanel/armyGrid/item[0]/joinBtn");
        if (join)
        {
            run.player.Run("click armyGrid/item[0]/joinBtn");
            // After joining, the chat title appears first. The lucky bag row marks that the seeded
            // chat rows have arrived.
            run.waitFor("chatPanel/armyGxPanel/armyGxTitle/armyGxTitleLabel");
            until(run, () => run.player.Find("armyChatGoodItem/luckyBag") != null, "chat rows");
        }
        return run;
    }

    [Fact]
    public void OpenWithoutGuildShowsTheListAndGuildCurrencyThenJoinLandsOnTheGuildPanel()
    {
        using (GameRun run = open(false))
        {
            // Without a guild, armyId is 0 and the list is shown.
            Assert.Equal(0, Model.armyVo.armyId);
            Assert.Contains("Bomb Squad", text(run, "armyGrid/item[0]/armyName"));
            Assert.Equal("s_13_1", run.waitFor("UserMoneyView/moneyGrid/item[0]/icon").GetComponent<UISprite>().spriteName);
            run.player.Run("click armyGrid/item[0]/joinBtn");
            Assert.Equal("Bomb Squad", text(run, "armyGxTitle/armyGxTitleLabel"));
            // The seeded four members plus the player give 5.
            Assert.Equal("5/50", text(run, "armyGxTitle/armyMenberNumLabel"));
            // In these tests commander 1 is the leader, 2 a deputy and 4 a plain member; a joiner
            // gets 4.
            Assert.Equal(4, me(run).commander);
            Assert.Null(run.player.Find("armyListPanel"));
        }
    }

    [Fact]
    public void ListPagesByFiveAndSearchFindsByNameThenReturnsToTheList()
    {
        using (GameRun run = open(false))
        {
            run.player.Run("click armyListPanel/switchComponent/next");
            // The first page ends before Crater Crew, so next brings it to item[0] and the page
            // label reads 2.
            until(run, () => text(run, "armyGrid/item[0]/armyName").Contains("Crater Crew"), "page 2");
            Assert.Equal("2", text(run, "armyListPanel/switchComponent/number/numberLabel"));
            run.player.Run("type armySearch/inputID boom");
            until(run, () => text(run, "armyGrid/item[0]/armyName").Contains("Boom Town"), "search");
            // The search for "boom" leaves no instantiated row beyond the one match.
            Assert.Null(run.player.Find("armyGrid/item(Clone)"));
            run.player.Run("click armySearch/returnBtn");
            until(run, () => text(run, "armyGrid/item[0]/armyName").Contains("Bomb Squad"), "back to the list");
        }
    }

    [Fact]
    public void CreateIsRefusedWhenMoneyIsShortAndWithCoinsFoundsTheGuild()
    {
        // Level 10 with only 5 diamonds: the diamond founding is refused while the coin founding
        // goes through.
        using (GameRun run = open(false, a => { a.user.level = 10; a.user.diam = 5; }))
        {
            run.player.Run("click createBtn");
            run.player.Run("type ArmyTipView/armyNameInput/inputID Sparks");
            run.player.Run("click btnDiamondCreate");
            until(run, () => run.player.Screen().Contains("货币不足"), "refusal");
            Assert.Null(me(run).guild);
            run.player.Run("click createBtn");
            run.player.Run("type ArmyTipView/armyNameInput/inputID Sparks");
            run.player.Run("click btnGoldCreate");
            until(run, () => run.player.Find("armyGxTitle/armyGxTitleLabel") != null && text(run, "armyGxTitle/armyGxTitleLabel") == "Sparks", "own guild");
            until(run, () => run.player.Screen().Contains(" joined the guild\""), "own join line");
            Assert.Empty(run.world.clientErrors);
            // Founding spends every coin the player had.
            Assert.Equal(0, Model.userVo.commonUser.coin);
            // The founder leads the new guild.
            Assert.Equal(1, Model.armyVo.myCommander);
        }
    }

    [Fact]
    public void GuildChatShowsSentAndPushedLinesNoticesPacketsAndRequests()
    {
        using (GameRun run = open(true))
        {
            string screen = run.player.Screen();
            Assert.Contains(" joined the guild", screen);
            Assert.Empty(run.world.clientErrors);
            Assert.Contains("正在请求上交", screen);
            Assert.Contains("army_luckyBagNotEmpty", screen);
            run.player.Run("type inputChatBox/inputID hello guild");
            until(run, () => run.player.Screen().Contains("\"hello guild\""), "own line");
            lock (run.world)
            {
                Guild guild = me(run).guild;
                // A push from another member, members[1], shows without the player doing anything.
                run.world.postArmyChat(guild, guild.members[1], CHAT_INFO_TYPE.NORMAL_, "hi newcomer");
            }
            until(run, () => run.player.Screen().Contains("\"hi newcomer\""), "a mate's line");
            lock (run.world)
            {
                for (int i = 0; i < 20; i++)
                {
                    run.world.postArmyChat(me(run).guild, me(run), CHAT_INFO_TYPE.NORMAL_, "line " + i, false);
                }
            }
            // Leaving the chat tab and coming back reloads it, and the client then keeps only the
            // newest 20 lines.
            run.player.Run("click tab/tabGrid/item[1]");
            run.player.Run("click tab/tabGrid/item[0]");
            until(run, () => Proxy.armyProxy.armyChatInfos.Count == 20, "newest 20");
            // Dragging the top row down asks for older lines; 10 more bring the count from 20 to
            // 30.
            run.player.Run("drag armyTable/item[0] armyTable/item[4]");
            until(run, () => Proxy.armyProxy.armyChatInfos.Count == 30, "10 older on pulling the top");
        }
    }

    [Fact]
    public void RedPacketIsGrabbedOnceThenSentFromTheTip()
    {
        using (GameRun run = open(true))
        {
            run.player.Run("click luckyBagItem/luckyBag");
            until(run, () => run.player.Find("LuckyBagTipView/luckyBagGet/getLabel") != null, "packet log");
            // The seeded packet of 6 has one fewer left after the grab, and the grab takes the
            // coins to 1050.
            Assert.Equal("6个红包,还剩5个", text(run, "LuckyBagTipView/luckyBagGet/getLabel"));
            Assert.Equal(1050, Model.userVo.commonUser.coin);
            run.player.Run("click LuckyBagTipView/btnClose");
            run.player.Run("click btnLuckyBagSend");
            run.player.Run("click luckBagSendItem1");
            until(run, () => run.player.Screen().Contains("\"300\"") && Model.userVo.commonUser.diam == 50, "big packet sent");
            // The seeded packet plus the one just sent.
            Assert.Equal(2, me(run).guild.redLogs.Count);
        }
    }

    [Fact]
    public void MemberOpensOnTheShopThenHelpsAMateFromTheCardAndAsksForHelp()
    {
        // Sapper (21000003) is a seeded member of Bomb Squad holding two bricks.
        using (GameRun run = new GameRun("21000003").toLobby())
        {
            run.player.Run("click family");
            run.waitFor("armyShopPanel/armyheroSparPanel");
            run.player.Run("click tab/tabGrid/item[0]");
            until(run, () => run.player.Find("armyChatGoodItem/luckyBag") != null, "chat rows");
            // Clicking Miner's request hands in one brick: Sapper's item 4 falls from 2 to 1. The
            // help is counted 1/5, and it earns 1 of item 1, the guild currency.
            run.player.Run("click armyChatGoodItem/luckyBag");
            until(run, () => run.player.Screen().Contains("\"1/5\""), "help counted");
            Assert.Equal(1, Model.userVo.getItemValue(ITEM_TYPE.ITEM, 4));
            Assert.Equal(1, Model.userVo.getItemValue(ITEM_TYPE.ITEM, 1));
            run.player.Run("click LuckyBagTipView/btnClose");
            run.player.Run("click inputChatBox/btnGoodSend");
            // Sapper's own request then shows under Sapper's name in the chat.
            run.player.Run("click ArmyGoodTipView/btn/GoodItem2");
            until(run, () => run.player.Screen().Contains("[Sapper]正在请求上交"), "own request");
        }
    }

    [Fact]
    public void HeaderIsForLeaderAndDeputiesOnly()
    {
        using (GameRun run = open(true))
        {
            // A plain member (commander 4) sees no header button.
            Assert.Null(run.player.Find("armyGxPanel/armyGxBtn"));
            lock (run.world)
            {
                // Raising the rank on the server shows only after the guild screen is reopened,
                // hence the back and family clicks.
                me(run).commander = 2;
            }
            run.player.Run("click btnBack");
            run.player.Run("click family");
            run.waitFor("armyShopPanel/armyheroSparPanel");
            run.player.Run("click tab/tabGrid/item[0]");
            run.waitFor("armyGxPanel/armyGxBtn");
            run.player.Run("click armyGxPanel/armyGxBtn");
            run.player.Run("type ArmyNameTipView/armyNameInput/inputID Big Bang");
            run.player.Run("click ArmyNameTipView/btn/btnEnter");
            until(run, () => text(run, "armyGxTitle/armyGxTitleLabel") == "Big Bang", "renamed");
            run.player.Run("click armyGxPanel/joinSetBtn");
            // Forty clicks pass the top; the label stops at level 30, and confirming sets the
            // guild's limitRankId to 30.
            for (int i = 0; i < 40; i++)
            {
                run.player.Run("click ArmyJoinSetTipView/switchComponent/next");
            }
            Assert.Equal("等级：30", text(run, "ArmyJoinSetTipView/switchComponent/number/numberLabel"));
            run.player.Run("click ArmyJoinSetTipView/btn/btnEnter");
            until(run, () => me(run).guild.army.limitRankId == 30, "join level");
        }
    }

    [Fact]
    public void MembersPageKickAndExitLeaveThePlayerWithoutGuild()
    {
        using (GameRun run = open(true))
        {
            run.player.Run("click tab/tabGrid/item[3]");
            Assert.Equal("Chief1", text(run, "menberGrid/item[0]/menberName"));
            Assert.Equal("10", text(run, "menberGrid/item[0]/menberLevel"));
            // A plain member gets no kick button on any row, the leader's included.
            Assert.Null(run.player.Find("menberGrid/item[0]/deleteBtn"));
            run.player.Run("click menberPanel/bottomTitle/exitBtn");
            until(run, () => run.player.Find("armyListPanel/armyGrid") != null, "list again");
            Assert.Equal(0, Model.armyVo.armyId);
            Assert.Null(me(run).guild);
            // The seeded guild is back to its four members once the player leaves.
            Assert.Equal(4, run.world.guilds[0].members.Count);
        }
    }
    [Fact]
    public void LeaderPromotesDemotesKicksAddsAFriendOpensAProfileAndHandsOverTheGuild()
    {
        // 20000001 is Chief1, the leader, opening straight on the members tab.
        using (GameRun run = openAs("20000001", 3))
        {
            // row is looked up afresh before each click and in each poll, not kept from an earlier
            // step.
            run.player.Run("click " + row(run, "Deputy") + "/fireBtn");
            // fire lowers the deputy one rank to elite; giveBtn raises Miner a rank per click,
            // elite then deputy.
            until(run, () => text(run, row(run, "Deputy") + "/menberJob") == "精英", "Deputy demoted");
            run.player.Run("click " + row(run, "Miner") + "/giveBtn");
            until(run, () => text(run, row(run, "Miner") + "/menberJob") == "精英", "Miner promoted");
            run.player.Run("click " + row(run, "Miner") + "/giveBtn");
            until(run, () => text(run, row(run, "Miner") + "/menberJob") == "副族长", "Miner deputy");
            // The server account behind the client's member row, so the friend application and the
            // kick can be checked on the server.
            Account sapper = run.world.accountOfUid(Model.armyVo.menberInfos.Find(m => m.name == "Sapper").uid);
            run.player.Run("click " + row(run, "Sapper") + "/addBtn");
            until(run, () => sapper.friendApplies.Contains(Model.userVo.uid), "friend application");
            run.player.Run("click " + row(run, "Sapper") + "/deleteBtn");
            // Four members before, three after Sapper is kicked.
            until(run, () => Model.armyVo.menberInfos.Count == 3, "Sapper kicked");
            Assert.Null(sapper.guild);
            run.player.Run("click " + row(run, "Deputy"));
            Assert.Equal("Deputy", text(run, "userDataDetailItem/labName"));
            run.player.Run("click UserView/btnBack");
            run.player.Run("click " + row(run, "Chief1") + "/changeBtn");
            run.player.Run("click ArmyChangeTipView/btn/btnEnter");
            // The handover list offers Miner, now the only deputy.
            Assert.Equal("Miner", text(run, "ArmyChangeTipSelectedView/userGrid/item[0]/labName"));
            run.player.Run("click ArmyChangeTipSelectedView/userGrid/item[0]/changeBtn");
            until(run, () => text(run, row(run, "Miner") + "/menberJob") == "族长", "Miner leads");
            Assert.Equal("副族长", text(run, row(run, "Chief1") + "/menberJob"));
            // Handing over leaves the old leader a deputy, commander 2.
            Assert.Equal(2, Model.armyVo.myCommander);
        }
    }
    [Fact]
    public void KickedMemberIsToldAndSeesTheGuildListAgain()
    {
        // The player is Sapper; the second connection acts as Chief1 by speaking the protocol
        // directly.
        using (GameRun run = openAs("21000003", 3))
        using (TcpClient chief = new TcpClient("127.0.0.1", run.game.port))
        {
            // Waits until Sapper's row is shown, so the members page is loaded before the kick
            // arrives.
            row(run, "Sapper");
            Message msg = new Message();
            msg.type = MSG.Login;
            msg.request = new Request();
            msg.request.loginRequest = new LoginRequest();
            msg.request.loginRequest.ptid = "20000001";
            msg.request.armyKickRequest = new ArmyKickRequest();
            msg.request.armyKickRequest.kickUid = Model.userVo.uid;
            // One message carries both requests and is sent twice, first typed Login, then
            // ArmyKick. Each send is a separate frame from Frames.pack.
            foreach (MSG type in new[] { MSG.Login, MSG.ArmyKick })
            {
                msg.type = type;
                byte[] frame = Frames.pack(msg);
                chief.GetStream().Write(frame, 0, frame.Length);
            }
            run.waitFor("armyListPanel/armyGrid/item[0]/joinBtn");
            Assert.Equal(0, Model.armyVo.armyId);
            Assert.Null(run.player.Find("armyPanel"));
        }
    }
    [Fact]
    public void WeeklyTasksHandInOpenBattleAndPacketScreensAndTheChestPays()
    {
        // Sapper (10 points this week) holds two bricks, the goods of task 6.
        using (GameRun run = openAs("21000003", 1))
        {
            // Tasks are zero-based, so task 6 is item[5].
            Assert.Equal("上交", text(run, "tabItemGroup/item[5]/revenuesBtn/revenuesLabel"));
            run.player.Run("click tabItemGroup/item[5]/revenuesBtn");
            until(run, () => text(run, "tabItemGroup/item[5]/progress/itemLabel") == "1/5", "handed in");
            // Sapper's 10 week points become 20 after one hand-in.
            Assert.Equal("20", text(run, "armyGoodPanel/progress/theNumLabel"));
            Assert.Equal(1, Model.userVo.getItemValue(ITEM_TYPE.ITEM, 4));
            run.player.Run("click tabItemGroup/item[2]/revenuesBtn");
            run.waitFor("LuckyBagSendTipView");
            lock (run.world)
            {
                // Set on the server, then read by the client after the tab switch below.
                me(run).weekDevote = 100;
            }
            run.player.Run("click tab/tabGrid/item[0]");
            run.player.Run("click tab/tabGrid/item[1]");
            until(run, () => Model.armyVo.weekDeviteValue == 100, "100 points");
            run.player.Run("click tabBoxGroup/item[0]");
            run.waitFor("RewardTipView");
            // The first chest pays 5 of the guild currency and then shows as taken.
            until(run, () => Model.userVo.getItemValue(ITEM_TYPE.ITEM, 1) == 5, "chest's guild currency");
            run.waitFor("tabBoxGroup/item[0]/gettedBg");
            run.player.Run("click tabItemGroup/item[0]/revenuesBtn");
            run.waitFor("BattlePrepareView");
            // The first task's button opens a battle of type ONE_VS_ALL.
            Assert.Equal(BATTLE_TYPE.ONE_VS_ALL, Model.battleVo.battleType);
        }
    }
    [Fact]
    public void ShopTipBuysWithGuildCurrencyWithinTheLimit()
    {
        using (GameRun run = new GameRun("21000003").toLobby())
        {
            lock (run.world)
            {
                // members[3] is Sapper; this gives 20 of the guild currency before the shop opens.
                run.world.guilds[0].members[3].armyItems[1] = 20;
            }
            run.player.Run("click family");
            run.waitFor("sparGrid/item[0]/btnBuy");
            // The shop lists the ArmyShopBaseVo table's keys in order, each read from protobuf
            // field 1 of a shop entry.
            Assert.Equal(World.table("ArmyShopBaseVo").Keys, Proxy.armyProxy.armyShopList.Select(s => ProtoBuf.Extensible.GetValue<int>(s, 1)));
            run.player.Run("click sparGrid/item[0]/btnBuy");
            run.player.Run("click ShopTipView/shopTipPanel/btnGrid/btnFamily");
            until(run, () => text(run, "sparGrid/item[0]/labLimit") == "限购：2/3", "one bought");
            run.waitFor("RewardTipView");
            // One item costs 5: 20 minus 5 leaves 15.
            Assert.Equal("15", text(run, "UserMoneyView/moneyGrid/item[0]/labCount"));
            run.player.Run("click sparGrid/item[0]/btnBuy");
            run.player.Run("click ShopTipView/shopTipPanel/count/btnAdd");
            run.player.Run("click ShopTipView/shopTipPanel/count/btnAdd");
            // Two clicks bring the count to 2, the rest of the limit of 3.
            Assert.Equal("2", run.waitFor("shopTipPanel/count/inputCount").GetComponent<UIInput>().value);
            run.player.Run("click ShopTipView/shopTipPanel/btnGrid/btnFamily");
            until(run, () => text(run, "sparGrid/item[0]/labLimit") == "限购：0/3", "the rest bought");
            // Two more at 5 each take 15 down to 5.
            Assert.Equal(5, Model.userVo.getItemValue(ITEM_TYPE.ITEM, 1));
        }
    }
    [Fact]
    public void RankTabOpensTheGuildRanking()
    {
        // Tab 4 opens the ranking view on the guild ranking, where Bomb Squad comes first.
        using (GameRun run = openAs("21000003", 4))
        {
            run.waitFor("RankView");
            until(run, () => run.player.Screen().Contains("\"Bomb Squad\""), "Bomb Squad ranked");
            Assert.Equal(RANK_TYPE.ARMY, Proxy.rankProxy.rankType);
            Assert.Equal(1, Model.rankVo.myCommonArmyRank.rank);
        }
    }
}
