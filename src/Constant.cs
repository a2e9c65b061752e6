using System;
using System.Collections.Generic;
using System.Reflection;
using protocol;
using UnityEngine;

/// <summary>
/// Settings of this build, the session values shared as statics, the battle map grid and the
/// helpers every client must compute alike (seeded random, cell ids).
/// </summary>
public class Constant
{
    #region 设置

    // 0 logs in with a typed account id; any other value logs in through a partner (OperateLogin)
    public static int operateModel = (int)OperateEnum.NONE;
    // 1 is the desktop client: keyboard control, no on-screen joystick
    public static int runModel = (int)PlatModel.ZHUJI;
    // GUANFANG plays the frames of the battle server; a battle with one human switches to JUJI
    public static int GameModel = (int)global::GameModel.GUANFANG;
    // 0 off; 1, 2, 3 and 10 turn on the debug branches of the battle code
    public static int isDebugModel = 0;
    // sent with TeamCreate/TeamJoin so that only equal clients play together
    public static string Version = "1.0.0";
    public static string Channel = string.Empty;

    // Partner and web addresses. The server addresses reach the client only through the login
    // parameters and MatchBattleInfo, so these stay empty.
    public static string wdGameServerNW = string.Empty;
    public static string logUrlNW = string.Empty;
    public static string syGameServerWW = string.Empty;
    public static string syGetServerWW = string.Empty;

    #endregion

    #region 会话

    public static string UId = string.Empty;
    public static string GameServerIp = string.Empty;
    public static int GameServerPort = 0;
    public static string BattleServerIp = string.Empty;
    public static int BattleServerPort = 0;
    public static BATTLE_TYPE battleType = BATTLE_TYPE.ALL;
    // battle length in seconds, from BattleStatus
    public static int gameEndTime = 0;

    // Test switches: a positive value replaces the battle start time, the map id, the battle type
    // (with isDebugModel on) or the result set at frame 1500 (isDebugModel 10).
    public static int testStartTime = 0;
    public static int testNowMapId = 0;
    public static BATTLE_TYPE testBattleType = BATTLE_TYPE.ALL;
    public static int testResult = 0;
    public static bool closeZombieShow = false;

    private static int status = 0;
    // key of enSecretByNum, new every run
    private static int secretKey = 0;

    #endregion

    #region 地图

    // columns X1..X15 of the Map01..Map07 tables
    public static int MapWidth = 15;
    // rows Id 1..MapHeight of those tables, row 1 at the top
    public static int MapHeight = 11;
    // A cell id is x * maxMapXi + y. Draw orders use it per row too, with up to 2 * x + 51 inside
    // a row, so it stays above that.
    public static int maxMapXi = 100;
    // world units per cell
    public static int MapScale = 1;

    // map id -> cell id -> cell type of the map tables
    public static Dictionary<int, Dictionary<int, int>> objMapsJson = new Dictionary<int, Dictionary<int, int>>();

    #endregion

    #region 物理

    // collision categories (ShapeInfo.categoryBit / maskBit)
    public static int FloorBit = 1;
    public static int WaiWeiBit = 2;
    public static int HeroBit = 4;
    public static int BulletBit = 8;
    public static int PropBit = 16;

    // A flame covering at least this much of a hero's cell (its centre lies in the flame) kills.
    public static float heroDeadVerLap = 0.5f;

    #endregion

    #region 角色动画

    // animation id = skin id * roleSeed + team look (1 own team, 2 others)
    public static int roleSeed = 100;

    // Actions by animator key, as HeroController plays them. Keys no action uses stay empty.
    private static string[] roleActions = new string[]
    {
        "stand_side", "stand_up", "stand_down", "", "idle",
        "walk_side", "walk_up", "walk_down", "", "die",
        "revive", "jump_side", "jump_up", "jump_down", "throw_side",
        "throw_up", "throw_down", "win", "", "",
        "", "ride_side", "ride_up", "ride_down", "",
        "", "dizzy_side", "dizzy_up", "dizzy_down"
    };

    // animator key -> Spine animation name
    public static Dictionary<int, string> RoleSpineToName = new Dictionary<int, string>();

    private static Dictionary<int, Dictionary<int, string>> roleNameAnimator;

    /// <summary>
    /// Animation id -> animator key -> animator controller name, for every skin of HeroSkinBaseMap
    /// in both team looks. Built on first use, once the base data is loaded.
    /// </summary>
    public static Dictionary<int, Dictionary<int, string>> RoleNameAnimator
    {
        get
        {
            if (roleNameAnimator == null)
            {
                roleNameAnimator = new Dictionary<int, Dictionary<int, string>>();
                foreach (int skinId in BaseData.HeroSkinBaseMap.Keys)
                {
                    for (int teamAniId = (int)TEAM_INDEX.TEAM_1; teamAniId <= (int)TEAM_INDEX.TEAM_2; teamAniId++)
                    {
                        int aniId = getRoleAniToId(skinId, teamAniId);
                        Dictionary<int, string> names = new Dictionary<int, string>();
                        for (int key = 0; key < roleActions.Length; key++)
                        {
                            names[key] = roleActions[key] == string.Empty ? string.Empty : "role" + aniId + "_" + roleActions[key];
                        }
                        roleNameAnimator[aniId] = names;
                    }
                }
            }
            return roleNameAnimator;
        }
    }

    #endregion

    /// <summary>
    /// Runs first in Main.Awake: a fresh secret key and the Spine action names.
    /// </summary>
    public static void init()
    {
        secretKey = new System.Random().Next(1, int.MaxValue);
        status = 0;
        RoleSpineToName.Clear();
        for (int key = 0; key < roleActions.Length; key++)
        {
            if (roleActions[key] != string.Empty)
            {
                RoleSpineToName[key] = roleActions[key];
            }
        }
    }

    #region 状态

    public static void setStatus(int value)
    {
        status = value;
    }

    public static void setStatus(STATUS value)
    {
        status = (int)value;
    }

    public static void setStatus(ClientStatusEnum value)
    {
        status = (int)value;
    }

    public static int getStatus()
    {
        return status;
    }

    /// <summary>
    /// True from the loaded battle scene until the main city is entered again, the result panel
    /// included.
    /// </summary>
    public static bool isBattleing()
    {
        return status >= (int)ClientStatusEnum.INBATTLE;
    }

    #endregion

    #region 地图格子

    public static int getTyId(int x, int y)
    {
        return x * maxMapXi + y;
    }

    public static int getMapXById(int id)
    {
        return id / maxMapXi;
    }

    public static int getMapYById(int id)
    {
        return id % maxMapXi;
    }

    /// <summary>
    /// Rebuilds objMapsJson from the seven map tables; BaseData.init calls it once they are read.
    /// </summary>
    public static void reloadMapData()
    {
        objMapsJson = new Dictionary<int, Dictionary<int, int>>();
        readMapTable(1, BaseData.Map01BaseMap);
        readMapTable(2, BaseData.Map02BaseMap);
        readMapTable(3, BaseData.Map03BaseMap);
        readMapTable(4, BaseData.Map04BaseMap);
        readMapTable(5, BaseData.Map05BaseMap);
        readMapTable(6, BaseData.Map06BaseMap);
        readMapTable(7, BaseData.Map07BaseMap);
    }

    /// <summary>
    /// Row Id r of the table is map row MapHeight - r, its column Xn is map column n - 1. Cells
    /// missing from the table are 0 (empty).
    /// </summary>
    private static void readMapTable<T>(int mapId, Dictionary<int, T> rows)
    {
        Dictionary<int, int> cells = new Dictionary<int, int>();
        for (int x = 0; x < MapWidth; x++)
        {
            for (int y = 0; y < MapHeight; y++)
            {
                cells[getTyId(x, y)] = 0;
            }
        }
        foreach (KeyValuePair<int, T> row in rows)
        {
            int y = MapHeight - row.Key;
            for (int x = 0; x < MapWidth; x++)
            {
                FieldInfo column = typeof(T).GetField("X" + (x + 1));
                cells[getTyId(x, y)] = (int)column.GetValue(row.Value);
            }
        }
        objMapsJson[mapId] = cells;
    }

    /// <summary>
    /// Start position of a hero after the spawn points were shuffled: the hero's place in the
    /// battle picks the point, from its own team's points in grab-ball.
    /// </summary>
    public static Vector2 getRandRevivePos(int teamKey, int teamId)
    {
        Dictionary<int, int> points = battleType == BATTLE_TYPE.GRAB_BALL ? SingtonMgr.mapFactory.reviveTeamPointList[teamId] : SingtonMgr.mapFactory.revivePointList;
        int id = points[teamKey % points.Count];
        return new Vector2(getMapXById(id), getMapYById(id));
    }

    /// <summary>
    /// Overlap area of two boxes given by centre and size; 0 when they do not touch.
    /// </summary>
    public static float bbOverlap(float x1, float y1, float w1, float h1, float x2, float y2, float w2, float h2)
    {
        float w = Math.Min(x1 + w1 / 2, x2 + w2 / 2) - Math.Max(x1 - w1 / 2, x2 - w2 / 2);
        float h = Math.Min(y1 + h1 / 2, y2 + h2 / 2) - Math.Max(y1 - h1 / 2, y2 - h2 / 2);
        if (w <= 0 || h <= 0)
        {
            return 0;
        }
        return w * h;
    }

    /// <summary>
    /// A step given per frame at 60 frames a second, for the length of one fixed step.
    /// </summary>
    public static float getDelaySpeed(float speed)
    {
        return speed * Time.fixedDeltaTime * 60;
    }

    #endregion

    #region 随机

    // Every client must draw the same numbers from the same seed, so the generator is this
    // 32-bit hash (the MurmurHash3 finaliser) and not System.Random. SEED_MIX is added to a seed
    // first, so that seed 0 does not hash to 0.
    private const uint SEED_MIX = 0x9e3779b9;

    private static uint hash(uint h)
    {
        h ^= h >> 16;
        h *= 0x85ebca6b;
        h ^= h >> 13;
        h *= 0xc2b2ae35;
        h ^= h >> 16;
        return h;
    }

    private static int randRange(uint h, int min, int max)
    {
        if (max <= min)
        {
            return min;
        }
        return min + (int)(h % (uint)(max - min + 1));
    }

    /// <summary>
    /// A number from min to max, both included, fixed by the seed (0 is a seed like any other).
    /// </summary>
    public static int getRandBySeed(int seed, int min, int max)
    {
        return randRange(hash((uint)seed + SEED_MIX), min, max);
    }

    /// <summary>
    /// Like getRandBySeed, seeded by two values (team id and place) within the battle and frame.
    /// </summary>
    public static int getRandBySeed3(int seed1, int seed2, int min, int max)
    {
        uint h = hash((uint)AppDelegate.startBattleTime + SEED_MIX);
        h = hash(h ^ (uint)AppDelegate.curFrame);
        h = hash(h ^ (uint)seed1);
        h = hash(h ^ (uint)seed2);
        return randRange(h, min, max);
    }

    /// <summary>
    /// Shuffles the values of a list keyed 0..Count-1 in place, the same way for the same seed.
    /// </summary>
    public static void Shuffle(Dictionary<int, int> list, int seed)
    {
        uint h = hash((uint)seed + SEED_MIX);
        for (int i = list.Count - 1; i > 0; i--)
        {
            h = hash(h + (uint)i);
            int j = randRange(h, 0, i);
            int value = list[i];
            list[i] = list[j];
            list[j] = value;
        }
    }

    /// <summary>
    /// Shuffles each team's list, the team id added to the seed.
    /// </summary>
    public static void Shuffle2(Dictionary<int, Dictionary<int, int>> lists, int seed)
    {
        foreach (KeyValuePair<int, Dictionary<int, int>> team in lists)
        {
            Shuffle(team.Value, seed + team.Key);
        }
    }

    #endregion

    #region 工具

    /// <summary>
    /// Removes one entry of a list keyed 0..Count-1 and returns the rest keyed 0..Count-2 in
    /// order.
    /// </summary>
    public static Dictionary<int, Point> removeArrayByKeyToSort(Dictionary<int, Point> list, int key)
    {
        return removeAndSort(list, key);
    }

    public static Dictionary<int, int> removeArrayByKeyToSortInt(Dictionary<int, int> list, int key)
    {
        return removeAndSort(list, key);
    }

    private static Dictionary<int, T> removeAndSort<T>(Dictionary<int, T> list, int key)
    {
        Dictionary<int, T> sorted = new Dictionary<int, T>();
        for (int i = 0; i < list.Count; i++)
        {
            if (i != key)
            {
                sorted.Add(sorted.Count, list[i]);
            }
        }
        return sorted;
    }

    public static int getRoleAniToId(int skinId, int teamAniId)
    {
        return skinId * roleSeed + teamAniId;
    }

    /// <summary>
    /// Hides a counter from memory scanners: the text holds the number mixed with this run's key.
    /// </summary>
    public static string enSecretByNum(int num)
    {
        return (num ^ secretKey).ToString();
    }

    /// <summary>
    /// Reverses enSecretByNum; "" (a counter never set) reads 0.
    /// </summary>
    public static int deSecretByNum(string secret)
    {
        if (string.IsNullOrEmpty(secret))
        {
            return 0;
        }
        return int.Parse(secret) ^ secretKey;
    }

    /// <summary>
    /// kind 1 is music and 2 a sound; each follows its switch and volume in the battle settings.
    /// </summary>
    public static void playAudio(AudioSource audioSource, string audioName, bool isLoop, int kind = 2)
    {
        BattleAudioVo battleAudioVo = Model.battleSetVo.getBattleAudioVo(kind == 1 ? BattleAudioEnum.music : BattleAudioEnum.sound);
        if (!battleAudioVo.customIsOpen)
        {
            return;
        }
        audioSource.clip = View.ui.getAudioClip(audioName);
        audioSource.loop = isLoop;
        audioSource.volume = battleAudioVo.customVolume;
        audioSource.Play();
    }

    public static void stopAudio(AudioSource audioSource, int kind)
    {
        audioSource.Stop();
    }

    /// <summary>
    /// Seconds since 1970 (UTC), or milliseconds cut to an int when inSeconds is false.
    /// </summary>
    public static int GetTimeStamp(bool inSeconds)
    {
        TimeSpan span = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return inSeconds ? (int)span.TotalSeconds : (int)((long)span.TotalMilliseconds % int.MaxValue);
    }

    /// <summary>
    /// 125 gives "02:05"; with showHour, 3725 gives "01:02:05".
    /// </summary>
    public static string GetSecondString1(int second, bool showHour)
    {
        if (showHour)
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", second / 3600, second % 3600 / 60, second % 60);
        }
        return string.Format("{0:D2}:{1:D2}", second / 60, second % 60);
    }

    /// <summary>
    /// Reports a client problem to the game server (ClientError needs no answer). It logs at the
    /// plain level, which LogCollector does not report again.
    /// </summary>
    public static void sendErrorLog(string log)
    {
        Debug.Log("sendErrorLog " + log);
        new ClientErrorRqst(log).send();
    }

    #endregion
}
