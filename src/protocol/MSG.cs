/*
 * Assigns the integer identifiers that name each message kind in the protocol, marked with
 * protobuf-net attributes so MSG can be written and read as a numeric enum field. The numbers fall
 * in bands: 100–122 hold the Army-prefixed messages, 1000–1018 the Battle-prefixed ones, 2001–2009
 * team and matchmaking, and 3000 upward login, friends, mail, chat, tasks, shops, VIP and account
 * settings. Only the number of a member is encoded, so every peer decoding these messages must
 * agree on each value, while a C# name can change without altering encoded bytes.
 */
namespace protocol
{
  /// <summary>
  /// The Name on this contract and on each ProtoEnum is the text protobuf-net uses when it
  /// describes the enum as a schema; the binary form carries only the numeric Value. Each ProtoEnum
  /// Value here equals its C# constant, and an edit should keep the two equal.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MSG")]
  public enum MSG
  {
          
    /// <summary>
    /// Zero is default(MSG), the value an MSG field holds when nothing assigns it, so an unset
    /// identifier reads as Default instead of colliding with a real message, whose numbers all
    /// start at 100 or above.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Default", Value=0)]
    Default = 0,
    /// <summary>
    /// Army identifiers run from 100 to 122 with no gaps. More Army-prefixed members, the shop,
    /// online list and request messages, sit at 3076–3082, so code grouping army messages by
    /// numeric range must include that second block.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyCreate", Value=100)]
    ArmyCreate = 100,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyJoin", Value=101)]
    ArmyJoin = 101,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyExit", Value=102)]
    ArmyExit = 102,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyKick", Value=103)]
    ArmyKick = 103,
    /// <summary>
    /// ArmyKick at 103 and ArmyByKick at 104 are separate identifiers, and a dispatcher switching
    /// on MSG needs a case for each. TeamApply/TeamByApply and TeamRefuse/TeamByRefuse follow the
    /// same paired layout at 3033–3037.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyByKick", Value=104)]
    ArmyByKick = 104,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyInfo", Value=105)]
    ArmyInfo = 105,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyList", Value=106)]
    ArmyList = 106,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyUserList", Value=107)]
    ArmyUserList = 107,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmySearch", Value=108)]
    ArmySearch = 108,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRename", Value=109)]
    ArmyRename = 109,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRankIdSet", Value=110)]
    ArmyRankIdSet = 110,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyCommanderSet", Value=111)]
    ArmyCommanderSet = 111,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyTransfer", Value=112)]
    ArmyTransfer = 112,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyNoticeSet", Value=113)]
    ArmyNoticeSet = 113,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyDevoteInfo", Value=114)]
    ArmyDevoteInfo = 114,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyDevoteSend", Value=115)]
    ArmyDevoteSend = 115,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyDevoteReward", Value=116)]
    ArmyDevoteReward = 116,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyChatInfoList", Value=117)]
    ArmyChatInfoList = 117,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRankList", Value=118)]
    ArmyRankList = 118,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRedSend", Value=119)]
    ArmyRedSend = 119,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRedGet", Value=120)]
    ArmyRedGet = 120,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRedInfo", Value=121)]
    ArmyRedInfo = 121,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmySetIconText", Value=122)]
    ArmySetIconText = 122,
    /// <summary>
    /// Battle identifiers start at 1000 and share no number with the army band. The Battle prefix
    /// also appears on BattleEnd 3002, BattleStart 3047, BattleOptionChange 3115, BattleConsumTool
    /// 3122 and BattleDelay 3237 in the 3000 band, so the prefix alone does not place a message in
    /// this range.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BattleLogin", Value=1000)]
    BattleLogin = 1000,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleSync", Value=1001)]
    BattleSync = 1001,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleTimeout", Value=1002)]
    BattleTimeout = 1002,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleStatus", Value=1003)]
    BattleStatus = 1003,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleLoading", Value=1004)]
    BattleLoading = 1004,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleFinish", Value=1005)]
    BattleFinish = 1005,
    /// <summary>
    /// BattleHeartbeat is 1006 and the plain Heartbeat is 3069, two distinct identifiers: a
    /// received 1006 decodes to BattleHeartbeat and 3069 to Heartbeat, so a handler registered for
    /// one never receives the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BattleHeartbeat", Value=1006)]
    BattleHeartbeat = 1006,
    /// <summary>
    /// Numbering jumps from 1006 to 1017, and 1007 through 1016 have no member. Casting one of
    /// those integers to MSG gives an unnamed value for which Enum.IsDefined returns false and
    /// ToString returns digits. A new member must take a free number, not simply the one after the
    /// last.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BattleReLogin", Value=1017)]
    BattleReLogin = 1017,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleFrameList", Value=1018)]
    BattleFrameList = 1018,
    /// <summary>
    /// The team band begins at 2001, and no member holds 2000. TeamCreate, TeamApply, TeamJoin and
    /// the other Team members at 3001 and 3033–3037 sit in the 3000 band instead.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TeamExit", Value=2001)]
    TeamExit = 2001,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamList", Value=2002)]
    TeamList = 2002,
    [global::ProtoBuf.ProtoEnum(Name=@"MatchBattleInfo", Value=2003)]
    MatchBattleInfo = 2003,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamBeginMatch", Value=2004)]
    TeamBeginMatch = 2004,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamDelMatch", Value=2005)]
    TeamDelMatch = 2005,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamRobotAdd", Value=2006)]
    TeamRobotAdd = 2006,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamRobotRemove", Value=2007)]
    TeamRobotRemove = 2007,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamPosChange", Value=2008)]
    TeamPosChange = 2008,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamReady", Value=2009)]
    TeamReady = 2009,
    /// <summary>
    /// Login at 3000 opens the largest band. TeamCreate at 3001 and BattleEnd at 3002 follow it, so
    /// range checks such as 2001–2009 for team or 1000–1018 for battle do not cover them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Login", Value=3000)]
    Login = 3000,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamCreate", Value=3001)]
    TeamCreate = 3001,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleEnd", Value=3002)]
    BattleEnd = 3002,
    [global::ProtoBuf.ProtoEnum(Name=@"HeroBuy", Value=3003)]
    HeroBuy = 3003,
    [global::ProtoBuf.ProtoEnum(Name=@"SkinBuy", Value=3004)]
    SkinBuy = 3004,
    /// <summary>
    /// After SkinBuy at 3004 the next value is 3019. As with the other gaps in this band, such as
    /// 3027 to 3031 and 3049 to 3055, the skipped numbers map to no member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"OnlineDuration", Value=3019)]
    OnlineDuration = 3019,
    [global::ProtoBuf.ProtoEnum(Name=@"ChenMiOffline", Value=3020)]
    ChenMiOffline = 3020,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendList", Value=3021)]
    FriendList = 3021,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendAddList", Value=3022)]
    FriendAddList = 3022,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendApply", Value=3023)]
    FriendApply = 3023,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendReply", Value=3024)]
    FriendReply = 3024,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendApplyList", Value=3025)]
    FriendApplyList = 3025,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendDelete", Value=3026)]
    FriendDelete = 3026,
    [global::ProtoBuf.ProtoEnum(Name=@"FriendAddSearch", Value=3027)]
    FriendAddSearch = 3027,
    [global::ProtoBuf.ProtoEnum(Name=@"ArenaSubRankList", Value=3031)]
    ArenaSubRankList = 3031,
    [global::ProtoBuf.ProtoEnum(Name=@"ArenaSubRank", Value=3032)]
    ArenaSubRank = 3032,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamApply", Value=3033)]
    TeamApply = 3033,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamByApply", Value=3034)]
    TeamByApply = 3034,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamJoin", Value=3035)]
    TeamJoin = 3035,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamRefuse", Value=3036)]
    TeamRefuse = 3036,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamByRefuse", Value=3037)]
    TeamByRefuse = 3037,
    [global::ProtoBuf.ProtoEnum(Name=@"NameSet", Value=3038)]
    NameSet = 3038,
    [global::ProtoBuf.ProtoEnum(Name=@"FCMSet", Value=3039)]
    FCMSet = 3039,
    [global::ProtoBuf.ProtoEnum(Name=@"KickByRepeatLogin", Value=3040)]
    KickByRepeatLogin = 3040,
    [global::ProtoBuf.ProtoEnum(Name=@"RankList", Value=3041)]
    RankList = 3041,
    [global::ProtoBuf.ProtoEnum(Name=@"RecentContactList", Value=3042)]
    RecentContactList = 3042,
    [global::ProtoBuf.ProtoEnum(Name=@"MailList", Value=3043)]
    MailList = 3043,
    [global::ProtoBuf.ProtoEnum(Name=@"MailRead", Value=3044)]
    MailRead = 3044,
    [global::ProtoBuf.ProtoEnum(Name=@"MailReward", Value=3045)]
    MailReward = 3045,
    [global::ProtoBuf.ProtoEnum(Name=@"MailDel", Value=3046)]
    MailDel = 3046,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleStart", Value=3047)]
    BattleStart = 3047,
    [global::ProtoBuf.ProtoEnum(Name=@"AchievementReward", Value=3048)]
    AchievementReward = 3048,
    [global::ProtoBuf.ProtoEnum(Name=@"AchievementList", Value=3049)]
    AchievementList = 3049,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatSend", Value=3055)]
    ChatSend = 3055,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatList", Value=3056)]
    ChatList = 3056,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatAsyn", Value=3057)]
    ChatAsyn = 3057,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatPrivateRecentList", Value=3058)]
    ChatPrivateRecentList = 3058,
    [global::ProtoBuf.ProtoEnum(Name=@"SignList", Value=3059)]
    SignList = 3059,
    [global::ProtoBuf.ProtoEnum(Name=@"SignReward", Value=3060)]
    SignReward = 3060,
    [global::ProtoBuf.ProtoEnum(Name=@"TaskDailyList", Value=3061)]
    TaskDailyList = 3061,
    [global::ProtoBuf.ProtoEnum(Name=@"TaskDailyReward", Value=3062)]
    TaskDailyReward = 3062,
    [global::ProtoBuf.ProtoEnum(Name=@"TaskWeeklyAcReward", Value=3063)]
    TaskWeeklyAcReward = 3063,
    /// <summary>
    /// Notice at 3064 is a message identifier. NOTICE_KEY is a separate numbering whose values, 0
    /// to 10, are not MSG numbers and must not be cast between the two enums.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Notice", Value=3064)]
    Notice = 3064,
    [global::ProtoBuf.ProtoEnum(Name=@"ClientError", Value=3066)]
    ClientError = 3066,
    [global::ProtoBuf.ProtoEnum(Name=@"HeadImageChange", Value=3067)]
    HeadImageChange = 3067,
    [global::ProtoBuf.ProtoEnum(Name=@"SkinEquip", Value=3068)]
    SkinEquip = 3068,
    [global::ProtoBuf.ProtoEnum(Name=@"Heartbeat", Value=3069)]
    Heartbeat = 3069,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatTextCheck", Value=3070)]
    ChatTextCheck = 3070,
    [global::ProtoBuf.ProtoEnum(Name=@"ExchangeCode", Value=3071)]
    ExchangeCode = 3071,
    [global::ProtoBuf.ProtoEnum(Name=@"HeadImageBuy", Value=3074)]
    HeadImageBuy = 3074,
    [global::ProtoBuf.ProtoEnum(Name=@"HeadBoxChange", Value=3075)]
    HeadBoxChange = 3075,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyShopList", Value=3076)]
    ArmyShopList = 3076,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyShopBuy", Value=3077)]
    ArmyShopBuy = 3077,   
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyShopRefresh", Value=3078)]
    ArmyShopRefresh = 3078,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyUserOnlineList", Value=3079)]
    ArmyUserOnlineList = 3079,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRequest", Value=3080)]
    ArmyRequest = 3080,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRequestHelp", Value=3081)]
    ArmyRequestHelp = 3081,
    [global::ProtoBuf.ProtoEnum(Name=@"ArmyRequestInfo", Value=3082)]
    ArmyRequestInfo = 3082,
    /// <summary>
    /// SkinBuyForFriend is 3086, separate from SkinBuy at 3004. The other ForFriend variants
    /// likewise have their own numbers (MonthCardBuyForFriend 3106, ToolBuyForFriend 3110,
    /// DecorSkinBuyForFriend 3111) beside their plain purchase messages at 3105, 3108 and 3109.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SkinBuyForFriend", Value=3086)]
    SkinBuyForFriend = 3086,
    [global::ProtoBuf.ProtoEnum(Name=@"LimitActionList", Value=3089)]
    LimitActionList = 3089,
    [global::ProtoBuf.ProtoEnum(Name=@"ActionConditionList", Value=3090)]
    ActionConditionList = 3090,
    [global::ProtoBuf.ProtoEnum(Name=@"ActionConditionAward", Value=3091)]
    ActionConditionAward = 3091,
    [global::ProtoBuf.ProtoEnum(Name=@"FirstRechargeReward", Value=3092)]
    FirstRechargeReward = 3092,
    [global::ProtoBuf.ProtoEnum(Name=@"VipReward", Value=3093)]
    VipReward = 3093,
    [global::ProtoBuf.ProtoEnum(Name=@"VipInfo", Value=3094)]
    VipInfo = 3094,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatReport", Value=3095)]
    ChatReport = 3095,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatBlackList", Value=3097)]
    ChatBlackList = 3097,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatBlackListAdd", Value=3098)]
    ChatBlackListAdd = 3098,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatBlackListRemove", Value=3099)]
    ChatBlackListRemove = 3099,
    [global::ProtoBuf.ProtoEnum(Name=@"VipShowLevelSet", Value=3100)]
    VipShowLevelSet = 3100,
    [global::ProtoBuf.ProtoEnum(Name=@"ChatBoxIdSet", Value=3101)]
    ChatBoxIdSet = 3101,
    [global::ProtoBuf.ProtoEnum(Name=@"SeasonInfo", Value=3102)]
    SeasonInfo = 3102,
    [global::ProtoBuf.ProtoEnum(Name=@"MonthCardInfo", Value=3104)]
    MonthCardInfo = 3104,
    [global::ProtoBuf.ProtoEnum(Name=@"MonthCardBuy", Value=3105)]
    MonthCardBuy = 3105,
    [global::ProtoBuf.ProtoEnum(Name=@"MonthCardBuyForFriend", Value=3106)]
    MonthCardBuyForFriend = 3106,
    [global::ProtoBuf.ProtoEnum(Name=@"MonthCardTakeReward", Value=3107)]
    MonthCardTakeReward = 3107,
    [global::ProtoBuf.ProtoEnum(Name=@"ToolBuy", Value=3108)]
    ToolBuy = 3108,
    [global::ProtoBuf.ProtoEnum(Name=@"DecorSkinBuy", Value=3109)]
    DecorSkinBuy = 3109,
    [global::ProtoBuf.ProtoEnum(Name=@"ToolBuyForFriend", Value=3110)]
    ToolBuyForFriend = 3110,
    [global::ProtoBuf.ProtoEnum(Name=@"DecorSkinBuyForFriend", Value=3111)]
    DecorSkinBuyForFriend = 3111,
    [global::ProtoBuf.ProtoEnum(Name=@"DecorSkinEquip", Value=3112)]
    DecorSkinEquip = 3112,
    [global::ProtoBuf.ProtoEnum(Name=@"ToolEquip", Value=3113)]
    ToolEquip = 3113,
    [global::ProtoBuf.ProtoEnum(Name=@"ToolUnEquip", Value=3114)]
    ToolUnEquip = 3114,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleOptionChange", Value=3115)]
    BattleOptionChange = 3115,
    [global::ProtoBuf.ProtoEnum(Name=@"HeroEquip", Value=3116)]
    HeroEquip = 3116,
    [global::ProtoBuf.ProtoEnum(Name=@"SparShopGet", Value=3117)]
    SparShopGet = 3117,
    [global::ProtoBuf.ProtoEnum(Name=@"SparShopBuy", Value=3118)]
    SparShopBuy = 3118,
    [global::ProtoBuf.ProtoEnum(Name=@"UserInfoBase", Value=3119)]
    UserInfoBase = 3119,
    [global::ProtoBuf.ProtoEnum(Name=@"UserInfoBattleRecord", Value=3120)]
    UserInfoBattleRecord = 3120,
    [global::ProtoBuf.ProtoEnum(Name=@"UserInfoBattle", Value=3121)]
    UserInfoBattle = 3121,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleConsumTool", Value=3122)]
    BattleConsumTool = 3122,
    [global::ProtoBuf.ProtoEnum(Name=@"ItemNumList", Value=3123)]
    ItemNumList = 3123,
    [global::ProtoBuf.ProtoEnum(Name=@"ItemNum", Value=3124)]
    ItemNum = 3124,
    /// <summary>
    /// The values leap from ItemNum at 3124 to UserList at 3231, leaving 3125 through 3230 unnamed.
    /// The members from here to the end stay between 3231 and 3242.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"UserList", Value=3231)]
    UserList = 3231,
    [global::ProtoBuf.ProtoEnum(Name=@"Recharge", Value=3234)]
    Recharge = 3234,
    [global::ProtoBuf.ProtoEnum(Name=@"MarkSet", Value=3235)]
    MarkSet = 3235,
    [global::ProtoBuf.ProtoEnum(Name=@"LuckDraw", Value=3236)]
    LuckDraw = 3236,
    [global::ProtoBuf.ProtoEnum(Name=@"BattleDelay", Value=3237)]
    BattleDelay = 3237,
    [global::ProtoBuf.ProtoEnum(Name=@"DNDSet", Value=3238)]
    DNDSet = 3238,
    [global::ProtoBuf.ProtoEnum(Name=@"WeAwardReceive", Value=3239)]
    WeAwardReceive = 3239,
    [global::ProtoBuf.ProtoEnum(Name=@"ClientJsonGetWeAward", Value=3240)]
    ClientJsonGetWeAward = 3240,
    [global::ProtoBuf.ProtoEnum(Name=@"AchievementLevelAward", Value=3241)]
    AchievementLevelAward = 3241,
    /// <summary>
    /// AchievementLevelList, 3242, is the highest identifier and the last member, written without a
    /// trailing comma. A member appended after it needs a comma added here and a number not already
    /// used above.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"AchievementLevelList", Value=3242)]
    AchievementLevelList = 3242
  }

}
