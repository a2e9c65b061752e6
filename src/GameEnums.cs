/// <summary>
/// Declares int-backed enums for UI tabs, item states, battle keys, bracket kinds and server
/// selection, with no behavior of their own. Every enum here except RankTabEnum has a member at 0,
/// so a field left unset reads as that member. Several pairs share identical names and values but
/// remain separate types.
/// </summary>
public enum AchievementTabEnum
{
    all = 0,
    notHad = 1,
}

public enum ArmyShowType
{
    Normal = 0,
    Good = 1,
    Shop = 2,
}

public enum ArmyTabEnum
{
    chat = 0,
    menber = 1,
    good = 2,
    armyShop = 3,
    rank = 4,
}

public enum AutoClassEnum
{
    MonoBehaviour = 0,
    BaseItemRender = 1,
    ModuleBaseView = 2,
    UIBaseView = 3,
    UIProxy = 4,
}

public enum BattleAudioEnum
{
    sound = 0,
    music = 1,
}

public enum BattleKeyEnum
{
    /// <summary>
    /// none is 0, so a default BattleKeyEnum means no key; prop1 to prop4 follow prop at 7 to 10.
    /// </summary>
    none = 0,
    moveRight = 1,
    moveLeft = 2,
    moveUp = 3,
    moveDown = 4,
    bomb = 5,
    prop = 6,
    prop1 = 7,
    prop2 = 8,
    prop3 = 9,
    prop4 = 10,
}

public enum BattlePrepareFriendItemState
{
    invite = 0,
    /// <summary>
    /// The @ prefix only escapes the identifier; the member's name is add.
    /// </summary>
    @add = 1,
    added = 2,
    agree = 3,
    offline = 4,
    invited = 5,
    recentinvite = 6,
    recentinvited = 7,
    talk = 8,
    nothing = 9,
}

public enum BracketEnum
{
    leftLarge = 0,
    rightLarge = 1,
    leftMiddle = 2,
    rightMiddle = 3,
    leftSmall = 4,
    rightSmall = 5,
}

public enum COMPARE_ENUM
{
    /// <summary>
    /// COMPARE_TRUE sits at -1, outside the 0 to 4 range taken by the relational comparisons.
    /// </summary>
    COMPARE_TRUE = -1,
    COMPARE_EQUAL = 0,
    COMPARE_EQUAL_OR_BIG = 1,
    COMPARE_BIG = 2,
    COMPARE_EQUAL_OR_LESS = 3,
    COMPARE_LESS = 4,
}

public enum DisType
{
    Exception = 0,
    Disconnect = 1,
}

public enum FriendTab
{
    recentFriend = 0,
    friendMessage = 1,
    friendList = 2,
    addFriend = 3,
    addedFriend = 4,
}

/// <summary>
/// Same names and values as BracketEnum but a separate type, so moving a value between the two
/// needs an explicit cast.
/// </summary>
public enum GenBracketEnum
{
    leftLarge = 0,
    rightLarge = 1,
    leftMiddle = 2,
    rightMiddle = 3,
    leftSmall = 4,
    rightSmall = 5,
}

public enum HeroItemState
{
    normal = 0,
    locked = 1,
    unknow = 2,
}

public enum HeroStateEnum
{
    hero = 0,
    shop = 1,
    spar = 2,
}

public enum HeroTabEnum
{
    role = 0,
    bubble = 1,
    prop = 2,
    nickname = 3,
    foreground = 4,
    background = 5,
    flag = 6,
    phantom = 7,
}

public enum IndexSceneBattleTabEnum
{
    normal = 0,
    room = 1,
}

public enum IndexSceneChatState
{
    normal = 0,
    simple = 1,
}

public enum RankTabEnum
{
    /// <summary>
    /// Numbering starts at 1, so default(RankTabEnum) is 0, which matches no named member.
    /// </summary>
    personInfo = 1,
    paiwei = 2,
    Kill = 3,
    FIGHT = 4,
    ARMY = 5,
    Utrlu = 6,
    Boom = 7,
    SnatchBun = 8,
    FootBall = 9,
    Zombie = 10,
}

public enum ResPathEnum
{
    temp = 0,
    notTrunk = 1,
}

public enum ServerEnum
{
    game = 0,
    battle = 1,
}

public enum ShapeType
{
    Rect = 0,
    Circle = 1,
    Line = 2,
}

public enum ShopTipFriendTabEnum
{
    friend = 0,
    army = 1,
}

public enum ShopTipPresentEnum
{
    friend = 0,
    love = 1,
}

public enum UIModuleEnum
{
    IndexScene = 0,
    IndexSceneBattle = 1,
    /// <summary>
    /// Values jump from 1 to 6, so 2 to 5 name no module.
    /// </summary>
    BattleLoading = 6,
    BattlePrepare = 7,
    InputID = 8,
    BattleRank = 9,
    Achievement = 10,
}

public enum UserDataAchievementState
{
    normal = 0,
    simple = 1,
}

public enum UserDataState
{
    self = 0,
    other = 1,
}

public enum UserHeadBgItemState
{
    locked = 0,
    unlock = 1,
    adorned = 2,
}

public enum UserHeadBgTabEnum
{
    vip = 0,
    rank = 1,
    activity = 2,
    esg = 3,
}

public enum UserHeadItemState
{
    locked = 0,
    unlock = 1,
    adorned = 2,
}

public enum UserTabEnum
{
    data = 0,
    score = 1,
    season = 2,
    @set = 3,
    achievement = 4,
}
