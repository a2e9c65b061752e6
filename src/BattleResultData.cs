/*
 * Ranks every hero when a battle ends, turns the ranks into per-player records, and reports them
 * to the server before the result screen is built. A caller runs init, which snapshots the arena
 * rank and score, then calls countHeroRank to set each hero's rank and battleResultInt,
 * countResult to build BattleRecordUser entries from those ranks, and sendBattleData to post the
 * finish request. The server reply reaches createBattleResult, which builds the result view only
 * once battleResultInt is nonzero; a reply that arrives earlier is stored and replayed by
 * sendBattleData. Three checks scheduled with Invoke return to the main city if a reply or result
 * is still missing 15 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using protocol;
using System;
using UnityEngine;

public class BattleResultData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start and not cleared by destory, so Instance is null until Start has run.
    /// </summary>
    private static BattleResultData _instance;

    /// <summary>
    /// Grows by one entry per hero on each countResult call and is never cleared here, so a second
    /// call would add duplicate records.
    /// </summary>
    public List<BattleRecordUser> battleRecordList = new List<BattleRecordUser>();
    /// <summary>
    /// Null until createBattleResult accepts a reply with the current battle id; checkifResult
    /// treats null as a lost reply.
    /// </summary>
    public BattleEndResponse battleEndResponse;
    BATTLE_RESULT sendBattleResult;
    /// <summary>
    /// 0 means not yet counted, 1 win, 2 lose, 3 draw; it stays 0 if the local hero's rank is 0 or
    /// a negative value other than -1.
    /// </summary>
    public int battleResultInt = 0;
    /// <summary>
    /// Set by countHeroRank and sent with BattleFinishRqst.
    /// </summary>
    private bool isGameTimeout = false;
    private bool isneedSendMail = false;

    public int resultRank = 0;
    public int oldMaxRankId;
    public int oldPaiweiScore;
    /// <summary>
    /// True when the server reply arrived before the result was counted, so sendBattleData should
    /// replay it instead of sending a finish request.
    /// </summary>
    private bool isReturnEnd = false;
    /// <summary>
    /// Frame at which an early reply was stored; checkifResult2 compares it with the current frame.
    /// </summary>
    private int oldEndFrame = 0;
    private bool israndRank = false;
    public static BattleResultData Instance
    {
        get
        {
            return _instance;
        }
    }

    void Start()
    {
        // Start runs before init is called, so isReturnEnd begins false.
        _instance = this;
        isReturnEnd = false;
    }

    public void destory()
    {
        // Stops the waitForCreateTeam coroutine before the object is destroyed.
        StopAllCoroutines();
        Destroy(gameObject);
    }

    public void init()
    {
        // Fallback: if battleResultInt is still 0 in 15 seconds, checkifResult3 returns to the
        // main city.
        Invoke("checkifResult3",15);

        oldMaxRankId = Model.userVo.commonArenaUser.MaxRankId;
        oldPaiweiScore = Model.userVo.commonArenaUser.MaxRankScore;

        // The order matters: countResult reads the ranks and isneedSendMail set here, and
        // sendBattleData sends battleRecordList and isGameTimeout.
        countHeroRank();

        countResult(1);

        sendBattleData();

        if (!BattleUIController.Instance.isClickTui2)
        {
            setHeroWinAction();
        }
    }

    /// <summary>
    /// Only heroes still alive (deadCurFrame 0) play an animation; in ONE_VS_ALL every survivor
    /// wins, otherwise only rank 1 wins and the rest fail.
    /// </summary>
    public void setHeroWinAction()
    {
        for (int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
        {
            string key = HeroManger.Instance.heroMapsKey[i];
            HeroController _hero = HeroManger.Instance.heroMaps[key];
            if (_hero.deadCurFrame == 0)
            {
                _hero._heroHYHelper.closeHYState();
                if (Constant.battleType == BATTLE_TYPE.ONE_VS_ALL)
                {
                    _hero.setWinAnmator();
                }
                else
                {
                    if (_hero._heroHelper1.getRankNum() == 1)
                    {
                        _hero.setWinAnmator();
                    }
                    else
                    {
                        _hero.setFailAnmator();
                    }
                }
               
            }
        }
    }

    /// <summary>
    /// First pass counts survivors per team, counts teams with any survivor and sums a weighted
    /// score per team; the arrays are indexed by TeamId, so ids must be below 20.
    /// </summary>
    public void countHeroRank()
    {
        HeroController _hero = HeroManger.Instance.getMyHero();

        int teamnum = AppDelegate.nowBattleTeamNum;
        // For example, with nowBattlePeoNum 8 and nowBattleTeamNum 2, rankNum is 4, the highest
        // rank any hero can receive below; a team count of 0 would throw.
        int rankNum = AppDelegate.nowBattlePeoNum / teamnum;
        Debug.Log("AppDelegate.nowBattlePeoNumAppDelegate.nowBattlePeoNum " + AppDelegate.nowBattlePeoNum + " TeamNum" + teamnum);
        int[] deadCurFrames = new int[20];
        int[] aliveNums = new int[20];
        int[] scoreNums = new int[20];
        int teamAliveNum = 0;
        bool headAlivePlayer = false;
        for (int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
        {
            string key = HeroManger.Instance.heroMapsKey[i];
            HeroController _hero2 = HeroManger.Instance.heroMaps[key];
            // A hero counts as alive by deadCurFrame 0 outside ZOMBIE mode, but by its alive flag
            // in ZOMBIE mode.
            if ((Constant.battleType != BATTLE_TYPE.ZOMBIE && _hero2.deadCurFrame == 0) || ((Constant.battleType == BATTLE_TYPE.ZOMBIE && _hero2.alive)))
            {
                // teamAliveNum rises only on a team's first survivor, so it counts teams rather
                // than heroes.
                if (aliveNums[_hero2.TeamId] == 0)
                {
                    teamAliveNum++;
                }
                if (_hero2.teamData.isRobot == false)
                {
                    headAlivePlayer = true;
                }
                aliveNums[_hero2.TeamId]++;
            }
            else
            {
                // Keeps the latest death frame seen for each team.
                if (deadCurFrames[_hero2.TeamId] == 0 || deadCurFrames[_hero2.TeamId] < _hero2.deadCurFrame)
                {
                    deadCurFrames[_hero2.TeamId] = _hero2.deadCurFrame;
                }
            }

            // Each stat sits in its own decimal band. Example in ONE_VS_ALL with score 2, kills 3,
            // captives 1, boxes 5: 1 + 3000000 + 300000 + 10000 + 5 = 3310006. The bands keep
            // order only while lower counts stay below 10.
            int score = 1;
            if (Constant.battleType == BATTLE_TYPE.ONE_VS_ALL)
            {
                score += (_hero2._heroHelper1.getScoreNum() + 1) * 1000000;
            }
            if (_hero2._heroHelper1.getKillNum() > 0)
            {
                score += _hero2._heroHelper1.getKillNum() * 100000;
            }
            if (_hero2._heroHelper1.getCaptiveNum() > 0)
            {
                score += _hero2._heroHelper1.getCaptiveNum() * 10000;
            }
            if (_hero2._heroHelper1.getGetPropNum() > 0)
            {
                score += _hero2._heroHelper1.getGetPropNum() * 1000;
            }
            if (_hero2._heroHelper1.getKillBoxNum() > 0)
            {
                score += _hero2._heroHelper1.getKillBoxNum();
            }
            scoreNums[_hero2.TeamId] += score;
            Debug.Log("_hero.deadCurFrame " + _hero2.deadCurFrame + " uid" + _hero2.Uid + " core" + score);
        }

        // Remains true unless some map point holds an isZhuzi object with NowBlood above 0; only
        // the ZOMBIE branch reads it.
        bool zhuziearly = true;
        if(Constant.battleType == BATTLE_TYPE.ZOMBIE)
        {
            Point tmpP;
            for (int m = 0; m < Constant.MapWidth; m++)
            {
                for (int i = 0; i < Constant.MapHeight; i++)
                {
                    tmpP = SingtonMgr.mapFactory.MapPointList[m,i];
                    if (tmpP != null && tmpP.mapObj != null && tmpP.mapObj.isZhuzi && tmpP.mapObj.NowBlood > 0)
                    {
                        zhuziearly = false;
                    }
                }
            }
        }

        int nowTeamNum = AppDelegate.nowBattlePeoNum;
        int battlePeoNum = nowTeamNum / AppDelegate.nowBattleTeamNum;
        // Maps an already assigned rank to a team, used only in ONE_VS_ALL to keep ranks distinct.
        Dictionary<int, int> tRank = new Dictionary<int, int>();
        for (int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
        {
            string key = HeroManger.Instance.heroMapsKey[i];
            HeroController _hero3 = HeroManger.Instance.heroMaps[key];
            int rank = 1;
            if (Constant.battleType == BATTLE_TYPE.ZOMBIE)
            {
                if (_hero3._modelZombieHelper.IsZombie)
                {
                    // Zombies take rank 2 when no isZhuzi object is left standing; otherwise they
                    // take 1 only if exactly one team survives. Humans mirror this.
                    rank = (zhuziearly ? 2 : (teamAliveNum == 1 ? 1 : 2));
                }
                else
                {
                    rank = (zhuziearly ? 1 : (teamAliveNum > 1 ? 1 : 2));
                }
            }
            else if (Constant.battleType == BATTLE_TYPE.Unlimit)
            {
                // Rank is 1 plus the number of other team ids (1..battlePeoNum) with more kills;
                // an equal kill count with any other team makes it -1 and stops. Example: 5 kills
                // against 7 and 3 gives rank 2.
                int nowKillNum = HeroManger.Instance.getKillNumTeam(_hero3.TeamId);
                for (int j = 1; j <= battlePeoNum; j++)
                {
                    int teamKillNum = HeroManger.Instance.getKillNumTeam(j);
                    if (j != _hero3.TeamId)
                    {
                        if (nowKillNum < teamKillNum)
                        {
                            rank++;
                        }
                        else if (nowKillNum == teamKillNum)
                        {
                            rank = -1;
                            break;
                        }
                    }
                }
            }
            else if (Constant.battleType == BATTLE_TYPE.ONE_VS_ALL)
            {
                // Rank is 1 plus the number of heroes whose team outscores this team, so a
                // stronger team with several heroes pushes the rank up once per hero.
                for (int k = 0; k < HeroManger.Instance.heroMapsKey.Count; k++)
                {
                    string skey = HeroManger.Instance.heroMapsKey[k];
                    HeroController _hero2 = HeroManger.Instance.heroMaps[skey];
                    if (scoreNums[_hero3.TeamId] < scoreNums[_hero2.TeamId])
                    {
                        rank++;
                    }
                }
                // On a clash the smallest free rank in 1..nowTeamNum is used. Example: two teams
                // tied for first both compute 1, and whichever comes later in heroMapsKey gets 2.
                if (tRank.ContainsKey(rank))
                {
                    for (int t = 1; t <= nowTeamNum; t++)
                    {
                        if (!tRank.ContainsKey(t))
                        {
                            rank = t;
                            break;
                        }
                    }
                }
                tRank[rank] = _hero3.TeamId;
            }
            else if (Constant.battleType == BATTLE_TYPE.GRAB_BALL)
            {
                //获取队伍夺得的球
                int team1BallNun = SingtonMgr.mapFactory.getBaseBallObjListByTid(_hero3.TeamId).Count;
                // Assumes team ids 1 and 2: more balls gives 1, fewer gives 2, equal gives -1.
                int team2BallNun = SingtonMgr.mapFactory.getBaseBallObjListByTid((_hero3.TeamId == 1 ? 2 : 1)).Count;
                if (team1BallNun > team2BallNun)
                {
                    rank = 1;
                }
                else if (team1BallNun < team2BallNun)
                {
                    rank = 2;
                }
                else
                {
                    rank = -1;
                }
            }
            else if (aliveNums[_hero3.TeamId] > 0 && teamAliveNum == 1)//本队存活
            {
                rank = 1;
            }
            else if (aliveNums[_hero3.TeamId] == 0 && teamAliveNum == 1)//本队没存活
            {
                rank = battlePeoNum;
            }
            else
            {
                rank = -1; //平局
            }
            // Math.Min leaves -1 unchanged. The pre-override rank is kept as rank2, and
            // countResult uses the gap between rank and rank2.
            rank = Math.Min(rank, rankNum);
            _hero3._heroHelper1.setRankNum2(rank);
            Debug.Log("sranksranksrank1 " + _hero3.Uid + " srank" + rank);
            // When isClickTui2 is set, no human survived and there is more than one team, the rank
            // is replaced by a draw in 1..7: values up to 2 give 1, up to 6 give 2, and higher
            // give -1. The seed adds TeamId, so teammates share one seed.
            if (BattleUIController.Instance.isClickTui2 && headAlivePlayer == false && battlePeoNum > 1 && battlePeoNum > 1)//心跳全是机器人玩家
            {

                int ratio1 = 2;
                int ratio2 = 4;
                int ratio3 = 1;
                int total = ratio1 + ratio2 + ratio3;
                int rands = Constant.getRandBySeed(AppDelegate.startBattleTime + _hero3.TeamId, 1, total);
                Debug.Log("randrandrandrand " + rands);
                if (rands <= ratio1)//冠军
                {
                    rank = 1;
                }
                else if (rands <= ratio1 + ratio2)//亚军
                {
                    rank = 2;
                }
                else
                {
                    rank = -1;//平局
                }
            }
            rank = Math.Min(rank, rankNum);
            _hero3._heroHelper1.setRankNum(rank);
            Debug.Log("sranksranksrank2 " + _hero3.Uid + " srank" + rank);
        }

        // The local hero's final rank sets battleResultInt: 1 is a win, above 1 a loss, and -1 a
        // draw.
        int myrank = _hero._heroHelper1.getRankNum();
        if (myrank == 1)
        {
            battleResultInt = 1;
        }
        else if (myrank > 1)
        {
            battleResultInt = 2;
        }
        else if (myrank == -1)
        {
            battleResultInt = 3;
        }

        BattleUIController.Instance.battleResultInt = battleResultInt;

        // A battleResultInt of 0 also maps to DRAW here.
        sendBattleResult = (battleResultInt == 1 ? BATTLE_RESULT.WIN : (battleResultInt == 2 ? BATTLE_RESULT.LOSE : BATTLE_RESULT.DRAW));

        // isGameTimeout is set unless isClickTui2 is set while a human survived; isneedSendMail
        // only when isClickTui2 is set and no human survived.
        if (BattleUIController.Instance.isClickTui2 == false || headAlivePlayer == false)
        {
            isGameTimeout = true;
            if (BattleUIController.Instance.isClickTui2 == true && headAlivePlayer == false)
            {
                isneedSendMail = true;
            }

        }
    }

    /// <summary>
    /// Builds one record per hero: rank 1 is WIN, -1 DRAW and anything else LOSE, and teamRank
    /// keeps the raw rank.
    /// </summary>
    public void countResult(int step = 1)
    {
        for (int i = 0; i < HeroManger.Instance.heroMapsKey.Count; i++)
        {
            string key = HeroManger.Instance.heroMapsKey[i];
            HeroController _hero = HeroManger.Instance.heroMaps[key];

            bool _isNeedSendMail = isneedSendMail;
            int rank = _hero._heroHelper1.getRankNum();
            int rank2 = _hero._heroHelper1.getRankNum2();
            BATTLE_RESULT result = (rank == 1 ? BATTLE_RESULT.WIN : (rank == -1 ? BATTLE_RESULT.DRAW : BATTLE_RESULT.LOSE));
            int teamRank = rank;
            int killNum = _hero._heroHelper1.getKillNum();
            int prisonerNum = _hero._heroHelper1.getCaptiveNum();
            int breakBoxNum = _hero._heroHelper1.getKillBoxNum();
            int getToolNum = _hero._heroHelper1.getScoreNum();

            if (Constant.battleType != BATTLE_TYPE.FOOTBALL)
            {
                // In the mail case robots get bonus kills and prisoners drawn up to |rank - rank2|
                // (rank 1 and rank2 3 give a range of 0 to 2) and 5 to 20 extra boxes. The seeds
                // do not depend on the hero, so every robot uses the same ones.
                killNum += (_isNeedSendMail && _hero.teamData.isRobot) ? Constant.getRandBySeed(AppDelegate.startBattleTime + 20000 + 11, 0, Math.Abs(rank - rank2)) : 0;
                prisonerNum += (_isNeedSendMail && _hero.teamData.isRobot) ? Constant.getRandBySeed(AppDelegate.startBattleTime + 20000 + 1, 0, Math.Abs(rank - rank2)) : 0; ;
                breakBoxNum += (_isNeedSendMail && _hero.teamData.isRobot) ? Constant.getRandBySeed(AppDelegate.startBattleTime + 20000 + 2, 5, 20) : 0; ;
            }
            setBattleResultRecord(result, teamRank, _hero, killNum, prisonerNum, breakBoxNum, getToolNum);
        }
    }

    /// <summary>
    /// Copies identity, stats and zombie state into a new record appended to battleRecordList.
    /// </summary>
    public void setBattleResultRecord(BATTLE_RESULT result, int teamRank, HeroController _hero, int killNum, int prisonerNum, int breakBoxNum, int getToolNum)
    {
        BattleRecordUser record = new BattleRecordUser();
        record.uid = _hero.Uid;
        record.tid = _hero.teamData.tId;
        record.isRobot = _hero.teamData.isRobot;
        record.name = _hero.teamData.battleData.name;
        record.killNum = killNum;
        record.prisonerNum = prisonerNum;
        record.breakBoxNum = breakBoxNum;
        record.getToolNum = getToolNum; //比赛得分
        record.result = result;
        record.teamRank = teamRank;
        record.headImage = _hero.teamData.battleData.headImage; //头像
        record.isZombie = _hero._modelZombieHelper.IsZombie;
        battleRecordList.Add(record);
    }

    /// <summary>
    /// Replies for another battle id are ignored, and show false returns straight to the main city.
    /// </summary>
    public void createBattleResult(BattleEndResponse _battleEndResponse)
    {
        if (_battleEndResponse.battleId != Model.battleVo.battleId)
        {
            return;
        }

        battleEndResponse = _battleEndResponse;
        if (_battleEndResponse.show == false)
        {
            cancelMain(1);
            return;
        }

        if (battleResultInt == 0)
        {
            // The reply came before the result was counted: store it for sendBattleData to replay,
            // and let checkifResult2 give up if frames stop advancing.
            isReturnEnd = true;
            oldEndFrame = AppDelegate.curFrame;
            Invoke("checkifResult2",15);
            return;
        }

        // Combines every player's record with the local player's exp, coin and hero data; the
        // BaseData lookups by level and vipLevel need entries for those keys.
        BattleRecord battleRecord = new BattleRecord();
        battleRecord.battleRecordUserList.AddRange(battleRecordList);
        CommonUser cUser = Model.userVo.commonUser;
        int totalExp = cUser.exp;
        int expToLevelNeed = BaseData.ExpBaseMap[cUser.level].Exp;
        HeroController _hero = HeroManger.Instance.getMyHero();
        IndividualBattleRecord iRecord = new IndividualBattleRecord();
        battleRecord.individualBattleRecord = iRecord;
        iRecord.totalExp = totalExp;
        iRecord.level = cUser.level; //等级
        iRecord.exp = _battleEndResponse.addExp; //获取经验
        iRecord.weekTotalCoin = _battleEndResponse.weekCoin; //本周已经获取的金币总数
        iRecord.weekLimitCoin = BaseData.VIPFelfareBaseMap[Model.userVo.commonUser.vipLevel].CoinNum; //本周可以获取的金币数量
        iRecord.coin = _battleEndResponse.addCoin; //获取金币
        iRecord.heroId = _hero.teamData.battleData.heroId; //使用英雄
        iRecord.skinId = _hero.teamData.battleData.skinId; //皮肤Id
        iRecord.battleType = Constant.battleType; //比赛模式
        iRecord.mapId = SingtonMgr.mapFactory.nowMapId; //比赛场次

        // gameStart is cleared before the result view is created.
        AppDelegate.gameStart = false;
        AppDelegate.createBattleResult(battleRecord, true,string.Empty);
    }

    public void sendBattleData()
    {
        // In GUANFANG mode the delay and fps statistics are reported first, reading indices 0–3
        // and 0–4 of those arrays.
        if (Constant.GameModel == (int)GameModel.GUANFANG)
        {
            new BattleDelayRqst(Constant.BattleServerIp + ":" + Constant.BattleServerPort, SingtonMgr.gameManager.delayTj[0],
                               SingtonMgr.gameManager.delayTj[1], SingtonMgr.gameManager.delayTj[2], SingtonMgr.gameManager.delayTj[3],
                               SingtonMgr.gameManager.fpsTj[0], SingtonMgr.gameManager.fpsTj[1],
                               SingtonMgr.gameManager.fpsTj[2], SingtonMgr.gameManager.fpsTj[3], SingtonMgr.gameManager.fpsTj[4]).send();
        }

        // An early reply stored by createBattleResult is used directly, and no finish request is
        // sent.
        if (isReturnEnd && battleEndResponse != null)
        {
            createBattleResult(battleEndResponse);
            return;
        }

        HeroController _hero = HeroManger.Instance.getMyHero();
        new BattleFinishRqst(Model.battleVo.battleId, isGameTimeout, battleRecordList, isneedSendMail).send();
        // If no reply has been stored within 15 seconds, checkifResult returns to the main city.
        Invoke("checkifResult",15);

    }

    public void checkifResult()
    {
        if (battleEndResponse == null)
        {
            cancelMain(1);
            Proxy.textTipProxy.addText("网络异常1，主动返回主界面");
            Constant.sendErrorLog("网络异常1，主动返回主界面");
        }
    }

    public void checkifResult2()
    {
        // Gives up only if the frame counter has not moved since the early reply was stored and
        // the result is still uncounted.
        if (oldEndFrame == AppDelegate.curFrame && battleResultInt == 0)
        {
            cancelMain(1);
            Proxy.textTipProxy.addText("网络异常2，主动返回主界面");

            string log = string.Empty;
            // Adds one group per team user, repeating frame, battle type and map id before each
            // uid.
            for (int i = 0; i < AppDelegate.TeamList.Count; i++)
            {
                protocol.TeamBattleUser u = AppDelegate.TeamList[i];
                log += " curframe :" + AppDelegate.curFrame + ", ";
                log += " battleType :" + (int)Constant.battleType + ", ";
                log += " mapid :" + SingtonMgr.mapFactory.nowMapId + ", ";
                log +=  " uid :"+ u.uid + ", ";
            }
            Constant.sendErrorLog("网络异常2，主动返回主界面 : " + log);
        }
    }

    public void checkifResult3()
    {
        if (battleResultInt == 0)
        {
            cancelMain(1);
            Proxy.textTipProxy.addText("网络异常3，主动返回主界面");
            Constant.sendErrorLog("网络异常3，主动返回主界面");
        }
    }

    /// <summary>
    /// Index 1 returns to the main city. Index 2 returns to the prepare panel, and a leader with
    /// more than one member rebuilds the team first. For any index the screen leaves full screen
    /// and the page is told the battle ended.
    /// </summary>
    public void cancelMain(int index)
    {
        if (index == 1)
        {
            //退出房间后，战斗结束，返回大厅
            BattleUIController.Instance.clearBattleUi();
            new MaincityInitCmd("maincity", "maincity", () =>
            {
                Proxy.toolTipProxy.tryShow();
            }).execute();
        }
        else if (index == 2)
        {
            //退出房间后，战斗结束，返回准备界面
            Debug.Log(Proxy.battlePrepareProxy.isLeader + "值" + Proxy.battlePrepareProxy.teamUserListCopy.Count + "值");
            if (Proxy.battlePrepareProxy.isLeader && Proxy.battlePrepareProxy.teamUserListCopy.Count > 1)
            {
                new TeamCreateRqst(Model.battleVo.battleType, Model.battleVo.teamType, Constant.Version).send();
                StartCoroutine(waitForCreateTeam());
            }
            else
            {
                BattleUIController.Instance.clearBattleUi();

                new MaincityInitCmd("maincity", "maincity", () =>
                {
                    Proxy.battlePrepareProxy.show();
                    Proxy.toolTipProxy.tryShow();

                }).execute();
            }
        }

        if (Screen.fullScreen)
        {
            ScreenManager.setNormal();
        }
        View.ui.changeRatio(ScreenManager.normalWidth, ScreenManager.normalHeight);

        //是否更改网页背景
        Application.ExternalCall("enterBattle", new object[] { 0 });
    }

    /// <summary>
    /// Waits with no timeout until the team exists, then invites each member in teamUserListCopy to
    /// the new teamId and opens the prepare panel; destory stops it through StopAllCoroutines.
    /// </summary>
    IEnumerator waitForCreateTeam()
    {
        Debug.Log("携程是否打开");
        Debug.Log(Proxy.battlePrepareProxy.teamId);
        yield return new WaitUntil(() =>
       {
           return Proxy.battlePrepareProxy.isCreatTeam;
       });
        Debug.Log("携程是否执行" + Proxy.battlePrepareProxy.teamId);
        for (int i = 0; i < Proxy.battlePrepareProxy.teamUserListCopy.Count; i++)
        {
            new TeamApplyRqst(Proxy.battlePrepareProxy.teamUserListCopy[i].user.uid, Proxy.battlePrepareProxy.teamId, Model.battleVo.battleType, Model.battleVo.teamType).send();
        }
        Proxy.textTipProxy.addText("队伍邀请已发送");
        BattleUIController.Instance.clearBattleUi();
        new MaincityInitCmd("maincity", "maincity", () =>
        {
            Proxy.battlePrepareProxy.show();
            Proxy.toolTipProxy.tryShow();

        }).execute();
    }

}
