/*
 * Holds per-battle state: battle type, team type, observer flag, id, and a uid-keyed map of
 * BattleUserVo. initBattleUserVos rebuilds the map from the team list, and updateBattleUserVos
 * then applies status and progress to users already in it. Lookups can filter by team or return
 * all users.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;

public class BattleVo
{
    public Dictionary<string, BattleUserVo> uid2BattleUserVo;
    public BATTLE_TYPE battleType; //战斗类型
    public TEAM_TYPE teamType; //队伍类型
    public bool isObserver;
    public long battleId;

    public BattleVo()
    {
        uid2BattleUserVo = new Dictionary<string, BattleUserVo>();
    }

    /// <summary>
    /// Clears and refills the map; on a duplicate uid it logs every user's proto data and keeps the
    /// first entry.
    /// </summary>
    public void initBattleUserVos(List<TeamBattleUser> userList)
    {
        uid2BattleUserVo.Clear();
        for (var i = 0; i < userList.Count; ++i)
        {
            BattleUserVo vo = new BattleUserVo(userList[i]);
            if (uid2BattleUserVo.ContainsKey(vo.uid))
            {
                string errMsg = string.Empty;
                foreach (var item in userList)
                {
                    errMsg += string.Format("{0}\n", Utils.getProtoMessageData(item));
                }
                Debug.LogError(string.Format("战斗用户有相同的uid  ： {0}", errMsg));
                continue;
            }
            uid2BattleUserVo.Add(vo.uid, vo);
        }
    }

    public BattleUserVo getBattleUserVo(string uid)
    {
        if (uid2BattleUserVo.ContainsKey(uid) == true)
        {
            return uid2BattleUserVo[uid];
        }
        return null;
    }

    /// <summary>
    /// Uids absent from the map are skipped, so updates never add users.
    /// </summary>
    public void updateBattleUserVos(List<BattleUser> userList)
    {
        for (var i = 0; i < userList.Count; ++i)
        {
            BattleUser item = userList[i];
            BattleUserVo vo = getBattleUserVo(item.uid);
            if (vo == null)
            {
                continue;
            }
            vo.update(item);
        }
    }

    public void clearBattleUser()
    {
        uid2BattleUserVo.Clear();
    }

    /// <summary>
    /// Returns a new list of users whose tId equals tid, empty if none match.
    /// </summary>
    public List<BattleUserVo> getBattleUserVos(int tid)
    {
        List<BattleUserVo> list = new List<BattleUserVo>();
        foreach (var item in uid2BattleUserVo.Values)
        {
            if (item.tId != tid)
            {
                continue;
            }
            list.Add(item);
        }
        return list;
    }

    public List<BattleUserVo> getAllBattleUserVos()
    {
        List<BattleUserVo> list = new List<BattleUserVo>();
        foreach (var item in uid2BattleUserVo.Values)
        {
            list.Add(item);
        }
        return list;
    }
    /// <summary>
    /// Indexes OpenBaseMap by the enum's integer value.
    /// </summary>
    public string getBattleTypeName(BATTLE_TYPE battleType)
    {
        return BaseData.OpenBaseMap[(int)battleType].Name;
    }
}

public class BattleUserVo
{
    public string uid; //玩家ID
    public bool isRobot;//是否电脑
    public int tId;   //战斗队伍ID
    public int pos;   //战斗位置
    public BattleData battleData;

    public BATTLE_STATUS status;//战斗用户状态
    public int percent;//进度条的百分比

    public BattleUserVo(TeamBattleUser user)
    {
        uid = user.uid;
        isRobot = user.isRobot;
        battleData = user.battleData;
        tId = user.tId;
        pos = user.pos;
    }

    /// <summary>
    /// Only status and percent change after construction; the identity fields come from the
    /// TeamBattleUser.
    /// </summary>
    public void update(BattleUser battleUser)
    {
        status = battleUser.status;
        percent = battleUser.percent;
    }
}
