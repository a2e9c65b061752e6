/*
 * Holds one static instance of each screen or tip controller, so any code can reach them as Proxy
 * members. init builds them all in one pass, and until it runs every field except timeProxy is
 * null. Main calls init from loadBase after the UI bundles load. It then uses inputIDProxy for the
 * login screen, errorcodeTipProxy for error and reminder dialogs, and projectTipProxy for the
 * identity page.
 */
using UnityEngine;

public class Proxy
{
    //battle
    public static BattleLoadingProxy battleLoadingProxy;
    /// <summary>
    /// Set in init right after userProxy, together with the other battle-screen proxy above it.
    /// </summary>
    public static BattlePrepareProxy battlePrepareProxy;

    /// <summary>
    /// Main.Update calls onConnectSuccess or re-shows view.btnConnect when the game-server
    /// connection changes, and loadBase shows it. It must therefore exist before the game server
    /// connects.
    /// </summary>
    public static InputIDProxy inputIDProxy;
    public static IndexSceneProxy indexSceneProxy;
    public static BattleRankProxy battleRankProxy;
    public static AchievementProxy achievementProxy;
    public static HeroProxy heroProxy;
    public static RankProxy rankProxy;
    public static MailProxy mailProxy;
    public static DrawProxy drawProxy;
    public static ArmyProxy armyProxy;
    public static Achievement2Proxy achievement2Proxy;

    /// <summary>
    /// Used by Main.offline, Main.showProjectTip and PreventAddiction. show takes a message, a
    /// confirm callback and a second callback, which callers pass as null or an empty delegate.
    /// </summary>
    public static ErrorcodeTipProxy errorcodeTipProxy;
    /// <summary>
    /// Opened from the confirm callback of Main.showProjectTip.
    /// </summary>
    public static ProjectTipProxy projectTipProxy;
    public static ModifyNameTipProxy modifyNameTipProxy;
    public static TextTipProxy textTipProxy;
    public static ChatProxy chatProxy;
    public static RewardTipProxy rewardTipProxy;
    public static UserMoneyProxy userMoneyProxy;
    public static UserProxy userProxy;
    public static TeamTipProxy teamTipProxy;
    public static FriendTipProxy friendTipProxy;
    public static CountdownTipProxy countdownTipProxy;

    public static BattleUiProxy battleuiProxy;

    public static SignInProxy signInProxy;
    public static TaskDailyTipProxy taskDailyTipProxy;
    public static ShopTipProxy shopTipProxy;
    public static BattleSetProxy battleSetProxy;
    public static IntroduceTipProxy introduceTipProxy;
    public static DescTipProxy descTipProxy;
    public static NewUserTipProxy newUserTipProxy;
    public static ToolTipProxy toolTipProxy;
    public static LuckyBagTipProxy luckyBagTipProxy;

    public static ArmyGood2TipProxy armyGood2TipProxy;
    public static LuckyBagSendTipProxy luckyBagSendTipProxy;
    public static ArmyChangeTipProxy armyChangeTipProxy;
    public static ArmyChangeTipSelectedProxy armyChangeTipSelectedProxy;
    public static ArmyNameJunLingTipProxy armyNameJunLingTipProxy;
    public static ArmyJoinSetTipProxy armyJoinSetTipProxy;
    public static ArmyNameTipProxy armyNameTipProxy;
    public static ArmyGxTipProxy armyGxTipProxy;
    public static ArmyTipProxy armyTipProxy;
    public static ArmyGoodTipProxy armyGoodTipProxy;
    public static IndexSceneBattleProxy indexSceneBattleProxy;
    public static WeDuanProxy weDuanProxy;
    public static GuideProxy guideProxy;
    public static LuckyActivityProxy luckyActivityProxy;
    public static Achievement2TipProxy achievement2TipProxy;
    public static AchievementRewardTipProxy achievementRewardTipProxy;
    public static CommonTipProxy commonTipProxy;
    public static BattleChatProxy battleChatProxy;

    /// <summary>
    /// Built at type load and set up at the end of init. Unlike the other proxies, it exists before
    /// init and keeps the same instance across repeated init calls.
    /// </summary>
    public static TimeProxy timeProxy = new TimeProxy();

    /// <summary>
    /// Each proxy is built with new, set up by its initSet, and cast with as. If initSet returned
    /// an object of another type, the field would be null instead of throwing. Calling init again
    /// replaces every instance except timeProxy.
    /// </summary>
    public static void init()
    {
        // Created first; every other proxy is built after it, in the order listed.
        userProxy = new UserProxy().initSet() as UserProxy;
        //battle
        battleLoadingProxy = new BattleLoadingProxy().initSet() as BattleLoadingProxy;
        battlePrepareProxy = new BattlePrepareProxy().initSet() as BattlePrepareProxy;
        inputIDProxy = new InputIDProxy().initSet() as InputIDProxy;
        indexSceneProxy = new IndexSceneProxy().initSet() as IndexSceneProxy;
        battleRankProxy = new BattleRankProxy().initSet() as BattleRankProxy;
        achievementProxy = new AchievementProxy().initSet() as AchievementProxy;
        heroProxy = new HeroProxy().initSet() as HeroProxy;
        rankProxy = new RankProxy().initSet() as RankProxy;
        mailProxy = new MailProxy().initSet() as MailProxy;
        drawProxy = new DrawProxy().initSet() as DrawProxy;
        armyProxy = new ArmyProxy().initSet() as ArmyProxy;
        achievement2Proxy = new Achievement2Proxy().initSet() as Achievement2Proxy;

        // Dialog and tip proxies come next. errorcodeTipProxy must be set before any offline or
        // reminder dialog can be shown.
        errorcodeTipProxy = new ErrorcodeTipProxy().initSet() as ErrorcodeTipProxy;
        projectTipProxy = new ProjectTipProxy().initSet() as ProjectTipProxy;
        modifyNameTipProxy = new ModifyNameTipProxy().initSet() as ModifyNameTipProxy;
        textTipProxy = new TextTipProxy().initSet() as TextTipProxy;
        chatProxy = new ChatProxy().initSet() as ChatProxy;
        rewardTipProxy = new RewardTipProxy().initSet() as RewardTipProxy;
        userMoneyProxy = new UserMoneyProxy().initSet() as UserMoneyProxy;
        teamTipProxy = new TeamTipProxy().initSet() as TeamTipProxy;
        friendTipProxy = new FriendTipProxy().initSet() as FriendTipProxy;
        countdownTipProxy = new CountdownTipProxy().initSet() as CountdownTipProxy;

        signInProxy = new SignInProxy().initSet() as SignInProxy;
        taskDailyTipProxy = new TaskDailyTipProxy().initSet() as TaskDailyTipProxy;
        shopTipProxy = new ShopTipProxy().initSet() as ShopTipProxy;
        battleSetProxy = new BattleSetProxy().initSet() as BattleSetProxy;
        introduceTipProxy = new IntroduceTipProxy().initSet() as IntroduceTipProxy;
        descTipProxy = new DescTipProxy().initSet() as DescTipProxy;
        newUserTipProxy = new NewUserTipProxy().initSet() as NewUserTipProxy;
        toolTipProxy = new ToolTipProxy().initSet() as ToolTipProxy;
        luckyBagTipProxy = new LuckyBagTipProxy().initSet() as LuckyBagTipProxy;

        // Army tips and the remaining feature proxies follow the same new, initSet and as pattern.
        armyGood2TipProxy = new ArmyGood2TipProxy().initSet() as ArmyGood2TipProxy;
        luckyBagSendTipProxy = new LuckyBagSendTipProxy().initSet() as LuckyBagSendTipProxy;
        armyChangeTipProxy =new ArmyChangeTipProxy() .initSet() as ArmyChangeTipProxy;
        armyChangeTipSelectedProxy =new ArmyChangeTipSelectedProxy() .initSet() as ArmyChangeTipSelectedProxy;
        armyNameJunLingTipProxy =new ArmyNameJunLingTipProxy() .initSet() as ArmyNameJunLingTipProxy;
        armyJoinSetTipProxy =new ArmyJoinSetTipProxy() .initSet() as ArmyJoinSetTipProxy;
        armyNameTipProxy =new ArmyNameTipProxy() .initSet() as ArmyNameTipProxy;
        armyGxTipProxy =new ArmyGxTipProxy() .initSet() as ArmyGxTipProxy;
        armyTipProxy =new ArmyTipProxy() .initSet() as ArmyTipProxy;
        armyGoodTipProxy =new ArmyGoodTipProxy() .initSet() as ArmyGoodTipProxy;
        indexSceneBattleProxy =new IndexSceneBattleProxy() .initSet() as IndexSceneBattleProxy;
        weDuanProxy =new WeDuanProxy() .initSet() as WeDuanProxy;
        guideProxy =new GuideProxy() .initSet() as GuideProxy;
        luckyActivityProxy =new LuckyActivityProxy() .initSet() as LuckyActivityProxy;
        achievement2TipProxy =new Achievement2TipProxy() .initSet() as Achievement2TipProxy;
        achievementRewardTipProxy =new AchievementRewardTipProxy() .initSet() as AchievementRewardTipProxy;
        commonTipProxy =new CommonTipProxy() .initSet() as CommonTipProxy;
        battleChatProxy = new BattleChatProxy().initSet() as BattleChatProxy;
        // Runs last, after every proxy above exists.
        timeProxy.init();
    }

}
