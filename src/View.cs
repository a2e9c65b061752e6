/// <summary>
/// Static holders for the boot objects (set in Main.Awake) and for the views that other code
/// reaches directly. A view field is set when that view is built, and stays null until then.
/// </summary>
public class View
{
    public static Main main;
    public static Scene scene;
    public static NetWebManager netWebManager;
    public static UI ui;
    public static OperateLogin operateLogin;

    public static InputIDView inputIDView;
    public static IndexSceneView indexSceneView;
    public static IndexSceneBattleView indexSceneBattleView;
    public static RankView rankView;
    public static HeroView heroView;
    public static UserView userView;
    public static ArmyView armyView;
    public static Achievement2View achievement2View;
    public static DrawView drawView;
    public static ShopTipView shopTipView;
    public static FriendTipView friendTipView;
    public static TaskDailyTipView taskDailyTipView;
    public static BattleChatView battleChatView;
    public static SignInView signInView;
    public static LuckyBagSendTipView luckyBagSendTipView;
    public static ChatView chatView;
    public static RewardTipView rewardTipView;

    /// <summary>
    /// Runs once the base data is loaded, before Proxy.init builds the views again: drops the
    /// views of an earlier start so none is read before it is rebuilt.
    /// </summary>
    public static void init()
    {
        inputIDView = null;
        indexSceneView = null;
        indexSceneBattleView = null;
        rankView = null;
        heroView = null;
        userView = null;
        armyView = null;
        achievement2View = null;
        drawView = null;
        shopTipView = null;
        friendTipView = null;
        taskDailyTipView = null;
        battleChatView = null;
        signInView = null;
        luckyBagSendTipView = null;
        chatView = null;
        rewardTipView = null;
    }
}
