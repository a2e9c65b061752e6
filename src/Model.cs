/*
 * Holds process-wide client state as static fields: login and connection flags, timestamps,
 * per-feature Vo objects and the shared event dispatcher. Main, OperateLogin and PreventAddiction
 * read and write these fields directly.
 */
using UnityEngine;

public class Model
{
    public static long ptid;//用户ID
    public static bool isFcm = false;
    public static long serverTime;//服务端时间戳(秒)
    public static long clientTime;//客户端时间戳(秒)
    public static int onlineDuration = 0;
    public static bool isOffline = false;
    public static bool resourceUpdated = false;

    public static bool userLogined = false;
    public static string loginString = string.Empty;

    public static bool isReconnect = false;
    /// <summary>
    /// Seconds elapsed in Main's game-server reconnect loop. It goes up by 3 per retry.
    /// </summary>
    public static float reconnectTime = 0;

    public static UserVo userVo;
    public static ServerVo serverVo;
    public static ServerChannelVo serverChannelVo;
    public static RedTipVo redTipVo;
    public static BattleVo battleVo;
    public static BattleSetVo battleSetVo;
    public static FriendVo friendVo;
    public static RankVo rankVo;
    public static MailVo mailVo;
    public static ArmyVo armyVo;
    public static LuckyActivityVo luckyActivityVo;
    public static GuideVo guideVo;
    public static Achievement2Vo achievement2Vo;

    /// <summary>
    /// Created at type load rather than in init, so listeners added in Main.Start survive later
    /// init calls.
    /// </summary>
    public static EventDispatcher eventManager = new EventDispatcher();

    // 防沉溺
    public static int cm = (int)CmEnum.UNDER_AGE;

    /// <summary>
    /// Replaces every Vo with a fresh instance, so references to the old ones go stale. Login data
    /// must be written after this call, as Main.onBaseDataLoaded does.
    /// </summary>
    public static void init()
    {
        userVo = new UserVo();
        serverVo = new ServerVo();
        serverChannelVo = new ServerChannelVo(null, 0, null);
        redTipVo = new RedTipVo();
        battleVo = new BattleVo();
        battleSetVo = new BattleSetVo();
        friendVo = new FriendVo();
        rankVo = new RankVo();
        mailVo = new MailVo();
        armyVo = new ArmyVo();
        luckyActivityVo = new LuckyActivityVo();
        guideVo = new GuideVo();
        achievement2Vo = new Achievement2Vo();
    }


    /// <summary>
    /// True while cm holds UNDER_AGE, which is also its value before any login data sets it.
    /// </summary>
    public static bool isShowTheCmPanel()
    {
        return cm == (int)CmEnum.UNDER_AGE;
    }

}
