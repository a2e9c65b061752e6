/*
 * Singleton that handles team-creation and match-info messages once init has registered the
 * listeners. After team creation it flags success and, if joinStart is set, sends a begin-match
 * request. On match info it records the battle id and indexes users by team id and position. It
 * then flattens them into an ordered team list, sets the battle server ip and port, connects, and
 * sets the map id.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;
using Spine;


/**
 *游戏准备，连接服务器
 * 
 * **/

public class GamePrepareProxy
{

    public GamePrepareProxy()
    {
        Debug.Log("GamePrepareProxy");
        // Instance is whichever GamePrepareProxy was constructed last, and null before any.
        _instance = this;
    }

    private static GamePrepareProxy _instance;
    public static GamePrepareProxy Instance
    {
        get { return _instance; }
    }

    public bool crateTeamSuccess = false;

    public void init()
    {

        MsgManager.Instance.addEventListener(protocol.MSG.TeamCreate, onTeamCreate);
        MsgManager.Instance.addEventListener(MSG.MatchBattleInfo, onMatchBattleInfo);
    }

    //创建房间协议
    public void onTeamCreate(GameEventArgs e = null)
    {
        Debug.Log("onTeamCreate");
        crateTeamSuccess = true;

        if (AppDelegate.joinStart)
        {
            new BaseRqst(MSG.TeamBeginMatch).send();
        }

    }

    //匹配成功后，后台推送倒计时结束通知！！！！！！！
    public void onMatchBattleInfo(GameEventArgs e = null)
    {

        MatchBattleInfoResponse rep = (e.data as Message).response.matchBattleInfoResponse;

        AppDelegate.BattleId = rep.battleId;//防止重复进房间

        AppDelegate.TeamList = new List<TeamBattleUser>();
        AppDelegate.TeamListById = new Dictionary<int, Dictionary<int, TeamBattleUser>>();

        for (int i = 0; i < rep.userlist.Count; i++)
        {
            TeamBattleUser tuser = rep.userlist[i];
            // The first pass creates one empty inner map per team id, so the second pass can store
            // users by position.
            AppDelegate.TeamListById[tuser.tId] = new Dictionary<int, TeamBattleUser>();
        }

        for (int i = 0; i < rep.userlist.Count; i++)
        {
            TeamBattleUser tuser = rep.userlist[i];
            AppDelegate.TeamListById[tuser.tId][tuser.pos] = tuser;
        }

        // Teams are read by ids 1 to the team count and positions 1 to each team's size, expecting
        // numbering from 1 without gaps. Two teams of two come out as 1-1, 1-2, 2-1, 2-2.
        for (int i = 1; i < AppDelegate.TeamListById.Count + 1; i++)
        {
            if (AppDelegate.TeamListById[i] != null)
            {
                for (int j = 1; j < AppDelegate.TeamListById[i].Count + 1; j++)
                {
                    if (AppDelegate.TeamListById[i][j] != null)
                    {
                        AppDelegate.TeamList.Add(AppDelegate.TeamListById[i][j]);
                    }
                }
            }
        }

        // Logged only when TeamList holds at least two users.
        if (AppDelegate.TeamList.Count > 1)
            Debug.Log("ddddddd " + rep.userlist[0].isRobot + "  " + AppDelegate.TeamList[1].isRobot);
        Constant.BattleServerIp = rep.ip;
        Constant.BattleServerPort = rep.port;
        NetManager.Instance.Connect(ServerEnum.battle);
        SingtonMgr.mapFactory.nowMapId = rep.mapId;

        // A positive debug setting replaces the server's map id with a fixed one.
        if ( Constant.isDebugModel>0)
        {
            SingtonMgr.mapFactory.nowMapId =3;

        }

   
    }


}
