/// <summary>
/// 防沉迷: Model.cm as sent in the login parameters.
/// </summary>
public enum CmEnum
{
    UNDER_AGE = 0,
    ADULT = 1,
}

/// <summary>
/// Constant.operateModel: NONE logs in with a typed account id, any other value through a partner.
/// </summary>
public enum OperateEnum
{
    NONE = 0,
}

/// <summary>
/// Constant.runModel 1 is the desktop client: keyboard control, no on-screen joystick.
/// </summary>
public enum RunModel
{
    VRS = 1,
}

public enum PlatModel
{
    ZHUJI = 1,
}

/// <summary>
/// Constant.GameModel: GUANFANG plays frames from the battle server, JUJI simulates locally (a
/// battle with a single human).
/// </summary>
public enum GameModel
{
    GUANFANG = 1,
    JUJI = 2,
}

/// <summary>
/// Client status values below the battle ones (see ClientStatusEnum).
/// </summary>
public enum STATUS
{
    MAINCITY = 2,
}

/// <summary>
/// Battle status values; from INBATTLE on (5 in play, 6 on the result panel) the client counts
/// as in battle.
/// </summary>
public enum ClientStatusEnum
{
    INBATTLE = 3,
}

/// <summary>
/// Codes of BattleUIController.playAudio.
/// </summary>
public enum AudioKind
{
    BATTLE_START = 5,
}

/// <summary>
/// Picks the battleResultN prefab and the result layout.
/// </summary>
public enum BattleResultKind
{
    RESULT_WIN = 1,
    RESULT_ZST = 2,
}

public enum GAME_STATE
{
    START = 1,
    END = 2,
}

/// <summary>
/// Where a battle command handed to HeroManger.dispatchMsg comes from.
/// </summary>
public enum GameHandleKind
{
    // made on this client
    SOURCEKIND_DUANXIN = 1,
}

/// <summary>
/// Mount ids, as in HeroPropHelper.isPetRide.
/// </summary>
public enum PetType
{
    PET_HORSE = 10,
}

/// <summary>
/// Team ids (tid) of a two-team battle.
/// </summary>
public enum TEAM_INDEX
{
    TEAM_1 = 1,
    TEAM_2 = 2,
}
