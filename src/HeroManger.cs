/*
 * Keeps the registry of battle heroes built from AppDelegate.TeamList: heroMaps maps uid to
 * controller, and heroMapsKey maps 0..n-1 to uid so every loop walks heroes in creation order.
 * mUpdate runs each frame. It starts or restarts the bomb carrier in BOMB battles, rebuilds
 * map-point occupancy, updates each hero, sets zombie-mode visibility and records positions at
 * intervals. dispatchMsg applies incoming control messages to the sending hero, and its 1000 case
 * compares a reported position with the one recorded in heroTBPosList. Flame hits run through
 * ifbombBaozha into bombHeroDead, and the checkBattleResults family turns survivor counts into a
 * result on BattleUIController. Start must run before any other member, because it sets Instance
 * and allocates the dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using protocol;
using System;

/// <summary>
/// Unity component whose single instance is exposed through Instance; until Start runs, Instance is
/// null and the dictionaries other than uiSortList and basePeopleList are unallocated.
/// </summary>
public class HeroManger : MonoBehaviour
{
    //主角
    private static HeroManger _instance;
    //存储全部英雄对象
    public Dictionary<string, HeroController> heroMaps;
    /// <summary>
    /// Position to uid. createHero always adds at key Count, so keys stay contiguous from 0; every
    /// loop here depends on that when it reads heroMapsKey[i] for i below Count. Example: heroes A,
    /// B, C give keys 0, 1, 2.
    /// </summary>
    public Dictionary<int, string> heroMapsKey;
    /// <summary>
    /// Group 1 holds the local player's battle team and group 2 everyone else; each group maps a
    /// 0-based display index to a uid and is rebuilt by resetUiSortId.
    /// </summary>
    public Dictionary<int, Dictionary<int, string>> uiSortList = new Dictionary<int, Dictionary<int, string>>();//ui索引列表

    /// <summary>
    /// TeamId to summed kill count, written by setEnoughKillNumTeamid; each call adds the heroes'
    /// current counts on top of any totals already stored.
    /// </summary>
    public Dictionary<int, int> killNumTeam;
    public int EnoughKillNumTeamid;
    /// <summary>
    /// uid to (frame to packed tile id from Constant.getTyId); written by mUpdate in the GUANFANG
    /// model and read by case 1000 of dispatchMsg.
    /// </summary>
    public Dictionary<string, Dictionary<int, int>> heroTBPosList;

    /// <summary>
    /// Frame at which the current bomb carrier was chosen, 0 when there is none; changeHeroByBomb
    /// back-dates it to curFrame - 230.
    /// </summary>
    public int BombStartFrame = 0;
    /// <summary>
    /// mUpdate picks a new carrier on the frame where BombReStartFrame + 300 equals curFrame; 0
    /// means no restart is pending.
    /// </summary>
    public int BombReStartFrame = 0;
    public string BombStartHero = string.Empty;
    /// <summary>
    /// Uids already chosen as carrier in the current rotation; changeBombHero clears it once every
    /// living hero has had a turn.
    /// </summary>
    private Dictionary<string, bool> changeBombHeroList;//已当过当前炸弹的英雄
    /// <summary>
    /// Cursor into the shuffled revive list used by getRevivePos; it wraps to 0 with a reshuffle.
    /// </summary>
    private int revivePosTimes = 0;
    /// <summary>
    /// mUpdate starts the first carrier at frame bombStartSecond * 60: 1380 by default, or 300 when
    /// Start lowers it to 5 in debug model.
    /// </summary>
    private int bombStartSecond = 23;

    /// <summary>
    /// getZombieBaseSavePeople reads this with indices 0..Count-1, so entries must be keyed
    /// contiguously from 0.
    /// </summary>
    public Dictionary<int, HeroController> basePeopleList = new Dictionary<int, HeroController>();//僵尸模式人类列表
    private HeroController zombieHero;//僵尸模式的僵尸
    /// <summary>
    /// resetZombieTeamid always sets this to 1, the team id that method gives to the selected team.
    /// </summary>
    public int ZombieTid;//当前的僵尸的teamid
    /// <summary>
    /// Count of TeamList entries that are not robots, computed in Start.
    /// </summary>
    public int relayRoleNum = 0;//非ai的角色数量

    public HeroManger()
    {

    }
    public static HeroManger Instance
    {
        get { return _instance; }
    }

    public HeroController ZombieHero { get { return zombieHero; } set { zombieHero = value; } }

    /// <summary>
    /// Creates one hero per TeamList entry in list order, so the list index is passed to the
    /// factory and creation order fixes heroMapsKey order.
    /// </summary>
    void Start()
    {
        // Must be assigned before the loop below, which calls createHero through Instance.
        _instance = this;
        heroTBPosList = new Dictionary<string, Dictionary<int, int>>();
        heroMaps = new Dictionary<string, HeroController>();
        heroMapsKey = new Dictionary<int, string>();
        killNumTeam = new Dictionary<int, int>();
        changeBombHeroList = new Dictionary<string, bool>();

        relayRoleNum = 0;
        for (int i = 0; i < AppDelegate.TeamList.Count; i++)
        {
            protocol.TeamBattleUser hero = AppDelegate.TeamList[i];
            Instance.createHero(hero, i);
            if (!hero.isRobot)
            {
                relayRoleNum++;
            }
        }
        // With exactly one human player the battle switches to the JUJI model and gameManager is
        // flagged all-AI. Example: 1 human and 3 robots give relayRoleNum 1.
        if (relayRoleNum == 1)
        {
            Constant.GameModel = (int)GameModel.JUJI;
            SingtonMgr.gameManager.isAllAi = true;
        }
        if (Constant.isDebugModel > 0)
        {
            bombStartSecond = 5;
        }
        AppDelegate._resLoadClass.initEffect();
    }

    /// <summary>
    /// Clears the current carrier first (setBombHero returns at once outside BOMB battles), then
    /// stores frame - 10. Example: frame 500 stores 490, and mUpdate reselects at frame 790.
    /// </summary>
    public void setBombReStartFrame(int frame)
    {
        UnityEngine.Debug.Log("setBombReStartFramesetBombReStartFramesetBombReStartFrame " + frame);
        setBombHero(false);
        BombReStartFrame = frame - 10;
    }

    /// <summary>
    /// Makes uid the carrier with BombStartFrame back-dated by 230 frames (curFrame 1000 gives
    /// 770); uid must be registered, and it is not added to changeBombHeroList.
    /// </summary>
    public void changeHeroByBomb(string uid)
    {
        BombStartFrame = AppDelegate.curFrame - 240 + 10;
        BombStartHero = uid;
        UnityEngine.Debug.Log("BombStartFrame " + BombStartFrame);
        HeroController hero = Instance.getHeroById(uid);
        hero._modelBombHelper.setbombModelSafe(2f);
    }

    /// <summary>
    /// Candidates are living heroes not yet in changeBombHeroList, taken in heroMapsKey order. If
    /// there are none but the rotation list has entries, the list is cleared and every living hero
    /// becomes a candidate again. The candidates are then reordered with seeded random swaps, and
    /// the first one is returned and marked as used.
    /// </summary>
    public string changeBombHero()//重新选择当前炸弹人 从存活列表里面选择
    {
        // Used as a list: appending at key Count keeps the keys 0..Count-1 that the swap loop
        // indexes.
        Dictionary<int, string> aliveHero = new Dictionary<int, string>();//存活英雄

        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            if (hero.alive && !changeBombHeroList.ContainsKey(key))
            {////如果存活且没当过炸弹人
                aliveHero[aliveHero.Count] = hero.Uid;
            }
        }
        // The Count > 0 condition stops an empty rotation from being reset when nobody is alive;
        // in that case the method returns string.Empty.
        if (aliveHero.Count == 0 && changeBombHeroList.Count > 0)
        {//如果所以存活的英雄都当过炸弹人 重置列表
            changeBombHeroList.Clear();
            for (int i = 0; i < heroMapsKey.Count; i++)
            {
                string key = heroMapsKey[i];
                HeroController hero = heroMaps[key];
                if (hero.alive && !changeBombHeroList.ContainsKey(key))
                {////如果存活且没当过炸弹人
                    aliveHero[aliveHero.Count] = hero.Uid;
                }
            }
        }
        // Each position is swapped with a seeded random index in 0..Count-1. Example: [A,B,C] with
        // draws 2, 0, 1 becomes [C,B,A], then [B,C,A], then [B,A,C], so B is returned. The seed is
        // built from startBattleTime plus curFrame.
        for (int i = 0; i < aliveHero.Count; i++)
        {//重新排序
            string tids = aliveHero[i];
            int rid = Constant.getRandBySeed(AppDelegate.startBattleTime + AppDelegate.curFrame, 0, aliveHero.Count - 1);
            aliveHero[i] = aliveHero[rid];
            aliveHero[rid] = tids;
        }
        string BombStartHero = aliveHero.Count > 0 ? aliveHero[0] : string.Empty;
        changeBombHeroList[BombStartHero] = true;
        return BombStartHero;
    }
    /// <summary>
    /// Acts only in BOMB battles. true stamps the current frame and picks a carrier through
    /// changeBombHero. false turns off the carrier's three _modelBombHelper indicators and resets
    /// both fields, with string.Empty meaning no carrier.
    /// </summary>
    public void setBombHero(bool _bool)
    {
        if (Constant.battleType != protocol.BATTLE_TYPE.BOMB) return;
        if (_bool)
        {//如果开启
            BombStartFrame = AppDelegate.curFrame;
            BombStartHero = changeBombHero();
        }
        else
        {//如果关闭
            if (BombStartHero != string.Empty)
            {
                HeroController hero = Instance.getHeroById(BombStartHero);
                hero._modelBombHelper.setJTImageShow2(false);
                hero._modelBombHelper.ChangePeopleImage(false);
                hero._modelBombHelper.setDownTimeImage(0, false);
            }
            BombStartFrame = 0;
            BombStartHero = string.Empty;
        }
        UnityEngine.Debug.Log("setBombHero " + _bool + " BombStartHero" + BombStartHero + " BombStartFrame" + BombStartFrame);
    }

    /// <summary>
    /// Shows the local hero's pending OneVOneAddScore again when it is positive; the local hero
    /// must be registered.
    /// </summary>
    public void reloadAddScore()
    {
        HeroController hero = Instance.getMyHero();
        if (hero._heroHelper1 != null && hero._heroHelper1.OneVOneAddScore > 0)
        {
            hero._heroHelper1.setAddScoreLabel(hero._heroHelper1.OneVOneAddScore);
        }
    }
    /// <summary>
    /// Step order matters. The bomb schedule is checked first. Every map point's hero marker is
    /// then cleared before heroes re-mark their own tiles, so a point is marked only by a hero
    /// standing on it this frame. Bombs on points are counted per owner uid along the way.
    /// </summary>
    public void mUpdate(float deltTime)
    {
        if (!AppDelegate.gameStart) return;

        if (Constant.battleType == protocol.BATTLE_TYPE.BOMB)//炸弹模式
        {
            // An equality test, so it fires on exactly one frame: 1380 by default.
            if (AppDelegate.curFrame == bombStartSecond * 60)//开始炸弹第一个人
            {
                setBombHero(true);
            }
            else if (BombReStartFrame > 0 && BombReStartFrame + 300 == AppDelegate.curFrame)//重新设置炸弹第一个人
            {
                setBombHero(true);
            }
        }
        HeroController myhero = Instance.getMyHero();//我的英雄对象
        int faceDir = myhero.faceDir;//我的英雄的朝向
        Dictionary<string, int> myBombNum = new Dictionary<string, int>();

        for (int i = 0; i < Constant.MapWidth; i++)
        {
            for (int j = 0; j < Constant.MapHeight; j++)
            {//地图点
                if (SingtonMgr.mapFactory.MapPointList[i, j] != null)
                {
                    Point _point = SingtonMgr.mapFactory.MapPointList[i, j];
                    _point.setHeroBeing(false, string.Empty);//之前所有的点id置空
                    // Tallies bombs per owner uid. Example: two points holding bombs owned by A
                    // give myBombNum[A] = 2.
                    if (_point.bombObj != null) myBombNum[_point.bombObj.Uid] = myBombNum.ContainsKey(_point.bombObj.Uid) ? myBombNum[_point.bombObj.Uid] + 1 : 1;
                }
            }
        }
        // Computed once per frame as the reference position for zombie visibility. It is the local
        // hero, or a living teammate while the local human hero is in revive countdown.
        HeroController zombieLiveId = getZombieLiveTeamId();
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            // Heroes that have not started are neither marked on the map nor updated, but they
            // still go through the position recording below.
            if (hero != null && hero.isStart)
            {
                if (myBombNum.ContainsKey(hero.Uid)) hero._heroHelper1.setmyBombNum(myBombNum[hero.Uid]);
                if (hero.MBody.Active)
                {
                    // The float position is range-checked before it is converted to integer tile
                    // indices.
                    if (hero.MBody.Pos.x >= 0 && hero.MBody.Pos.x < Constant.MapWidth
                                              && hero.MBody.Pos.y >= 0 && hero.MBody.Pos.y < Constant.MapHeight)
                    {
                        Point _point = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(hero.MBody.Pos.x), Convert.ToInt32(hero.MBody.Pos.y)];
                        if (_point != null) _point.setHeroBeing(true, hero.Uid);//设置这个点位的id
                        Point _point2 = SingtonMgr.mapFactory.MapPointList[Convert.ToInt32(Math.Round(hero.MBody.Pos.x)), Convert.ToInt32(Math.Round(hero.MBody.Pos.y))];
                        // The isDuoCaoMap flag is cleared once neither looked-up point holds a
                        // mapObj.
                        if ((hero.propHelper.isDuoCaoMap && _point.mapObj == null && _point2.mapObj == null))
                        {//如果在多草地图 切当前位置没有任何地图物件
                            hero.propHelper.setDuoCaoMap(false);
                        }
                    }
                }
                // The hero's own update runs after occupancy has been marked for this frame.
                hero.mUpdate(deltTime);
                // A moving hero loses its accumulated flame overlaps, so partial overlaps in
                // ifbombBaozha add up only while the hero stays still.
                if (hero.isMoving())
                {//如果移动就清空炸弹炸到的路径
                    hero.BaozhaVerlapTab.Clear();
                }
                // Zombie-mode visibility is recomputed on even frames only, and not at all when
                // closeZombieShow is set.
                if (Constant.battleType == BATTLE_TYPE.ZOMBIE && Constant.closeZombieShow == false && AppDelegate.curFrame % 2 == 0)
                {
                    // A zombie local player sees other heroes only when they are strictly within 3
                    // units, or while isOpenShiye is set. Example: 2.5 is shown, 3.0 is hidden.
                    if (myhero._modelZombieHelper.IsZombie)
                    {//如果我是僵尸的情况
                        if (Vector2.Distance(myhero.MBody.Pos, hero.MBody.Pos) < 3 || myhero._modelZombieHelper.isOpenShiye == true)
                        {//如果和我距离小于3 
                            hero._heroHelper1.setHeroActive(true);
                        }
                        else
                        {
                            hero._heroHelper1.setHeroActive(false);
                        }
                    }
                    else if (hero._modelZombieHelper.IsZombie == false)
                    {//非僵尸
                        hero._heroHelper1.setHeroActive(true);
                    }
                    else if (Vector2.Distance(zombieLiveId.MBody.Pos, hero.MBody.Pos) < 5)
                    {//如果和最近的非僵尸队员距离小于5
                        hero._heroHelper1.setHeroActive(true);
                    }
                    else
                    {
                        // Otherwise the zombie is shown only if some other hero that is not in
                        // revive countdown stands within 2 units, inclusive.
                        bool ishave = false;
                        for (int j = 0; j < heroMapsKey.Count; j++)
                        {//遍历每一个英雄的位置 如果和僵尸距离在2之内设置显示
                            string key2 = heroMapsKey[j];
                            HeroController hero2 = heroMaps[key2];
                            if (hero2.Uid != hero.Uid && !hero2.ifReviveDownTime && Vector2.Distance(hero2.MBody.Pos, hero.MBody.Pos) <= 2)
                            {
                                ishave = true;
                                break;
                            }
                        }
                        hero._heroHelper1.setHeroActive(ishave);
                    }
                }
            }

            if (AppDelegate.gameStart)
            {
                // Sampling happens at frame 300 and at every multiple of 1000, for every
                // registered hero.
                if (AppDelegate.curFrame % 1000 == 0 || (AppDelegate.curFrame == 300))
                {//1000帧记录一次位置
                    if (Constant.GameModel == (int)GameModel.GUANFANG)
                    {//如果是实座标记录
                        heroTBPosList[hero.Uid] = heroTBPosList.ContainsKey(hero.Uid) ? heroTBPosList[hero.Uid] : new Dictionary<int, int>();
                        // The tile id comes from the rounded position and is keyed by frame;
                        // dispatchMsg case 1000 looks it up by msg.val and compares it with
                        // msg.crit.
                        heroTBPosList[hero.Uid][AppDelegate.curFrame] = Constant.getTyId(Convert.ToInt32(hero.MBody.Pos.x), Convert.ToInt32(hero.MBody.Pos.y));
                        // Only the local non-AI hero with deadCurFrame 0 calls sendReqHero here.
                        if (hero.aiModel == false && hero.Uid == Constant.UId && hero.deadCurFrame == 0)
                        {
                            hero.sendReqHero(10);
                        }
                    }
                }
            }
        }
    }
    public void destoryHeroCanvas()
    {
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            hero.destoryCanvas();
        }
    }
    /// <summary>
    /// Destroys every hero body, then empties both registries; heroTBPosList, killNumTeam,
    /// uiSortList and changeBombHeroList keep their contents.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            hero.destoryBody(true);
        }
        heroMaps.Clear();
        heroMapsKey.Clear();
    }
    public void reloadHeroSpine()
    {
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            hero.createSpine();
        }
    }
    /// <summary>
    /// The first pass puts heroes on the local MyBattleTeamId in group 1 and all others in group 2.
    /// The second pass fills uiSortList with the local uid at group 1 index 0 and slot 1, and
    /// appends the rest in heroMapsKey order. Example: me, teammate T and enemies E1, E2 give group
    /// 1 {0:me, 1:T} with T in slot 2, and group 2 {0:E1, 1:E2} in slots 1 and 2.
    /// </summary>
    public void resetUiSortId()
    {
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            hero._heroHelper1.uiSortId1 = hero.TeamId == AppDelegate.MyBattleTeamId ? 1 : 2;
        }


        uiSortList[1] = new Dictionary<int, string>();
        uiSortList[2] = new Dictionary<int, string>();
        uiSortList[1][0] = Constant.UId;//提取把自己加入1队
        Dictionary<int, int> oldtr = new Dictionary<int, int>();

        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            if (hero.Uid != Constant.UId)
            {
                // The slot is read from Count + 1 before the Add, so uiSortId2 equals the hero's
                // 1-based position in its group.
                hero._heroHelper1.uiSortId2 = uiSortList[hero._heroHelper1.uiSortId1].Count + 1;
                uiSortList[hero._heroHelper1.uiSortId1].Add(uiSortList[hero._heroHelper1.uiSortId1].Count, hero.Uid);
            }
            else
            {

                hero._heroHelper1.uiSortId2 = 1;
            }
        }

        // For each of the two groups, every entry is sent with its 1-based slot, then the group
        // size is sent.
        for (int j = 1; j < 3; j++)
        {
            for (int i = 0; i < uiSortList[j].Count; i++)
            {
                BattleUIController.Instance._uiController2.reloadRightHeroUi(uiSortList[j][i], j, i + 1);
            }
            BattleUIController.Instance._uiController2.reloadRightHeroUi2(j, uiSortList[j].Count);
        }
    }

    /// <summary>
    /// Returns the first entry in basePeopleList index order that is not _myhero and not in revive
    /// countdown, or null if there is none.
    /// </summary>
    public HeroController getZombieBaseSavePeople(HeroController _myhero)//获取僵尸模式可供解救的人员
    {
        HeroController senderHero = null;
        if (basePeopleList.Count > 0)
        {
            for (int i = 0; i < basePeopleList.Count; i++)
            {
                if (basePeopleList[i].Uid != _myhero.Uid && !basePeopleList[i].ifReviveDownTime)
                {
                    senderHero = basePeopleList[i];
                    break;
                }
            }
        }
        return senderHero;
    }

    /// <summary>
    /// Heroes whose old TeamId equals teamid become team 1 and all others team 2; for example, with
    /// teamid 3 a hero on team 1 moves to team 2. The local MyBattleTeamId follows the
    /// reassignment. Names and animations are refreshed in a separate loop, which runs only after
    /// every TeamId has been reassigned.
    /// </summary>
    public void resetZombieTeamid(int teamid)
    {
        ZombieTid = 1;
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            hero.TeamId = hero.TeamId == teamid ? 1 : 2;
            if (hero.Uid == Constant.UId)
            {
                AppDelegate.MyBattleTeamId = hero.TeamId;
            }
        }
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            hero.reloadNameUi();
            hero.resetAni();
        }
    }

    /// <summary>
    /// Stores the team and adds each hero's getKillNum to its team's total, creating a total on
    /// first sight.
    /// </summary>
    public void setEnoughKillNumTeamid(int teamid)
    {
        EnoughKillNumTeamid = teamid;
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            if (!killNumTeam.ContainsKey(hero.TeamId)) killNumTeam[hero.TeamId] = 0;
            killNumTeam[hero.TeamId] += hero._heroHelper1.getKillNum();
        }
    }

    /// <summary>
    /// Unknown teams report 0 kills.
    /// </summary>
    public int getKillNumTeam(int teamid)
    {
        if (killNumTeam.ContainsKey(teamid))
        {
            return killNumTeam[teamid];
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// A duplicate uid is rejected with an error log and leaves heroMapsKey unchanged, so its keys
    /// stay contiguous. Example: uids A, B, A give A at 0 and B at 1. The key argument goes only to
    /// the factory and the log; the registry position is heroMapsKey.Count.
    /// </summary>
    public void createHero(protocol.TeamBattleUser _list, int key)
    {
        string id = _list.uid;
        if (!heroMaps.ContainsKey(id))
        {
            HeroController _hero = SingtonMgr.heroFactory.createHero(_list, key);
            UnityEngine.Debug.Log("createHero " + id + " key" + key);
            heroMaps.Add(id, _hero);
            heroMapsKey.Add(heroMapsKey.Count, id);
        }
        else
        {
            Constant.sendErrorLog("出现重复英雄 " + id);
        }
    }

    /// <summary>
    /// Returns null for a null or unregistered id.
    /// </summary>
    public HeroController getHeroById(string id)
    {
        if (id != null && heroMaps.ContainsKey(id))
        {
            return heroMaps[id];
        }
        return null;
    }

    /// <summary>
    /// Returns null when the local uid is not registered.
    /// </summary>
    public HeroController getMyHero()
    {
        if (heroMaps.ContainsKey(Constant.UId))
        {
            return heroMaps[Constant.UId];
        }
        return null;
    }
    public protocol.CommonUser getHeroCommonUser(string id)
    {
        HeroController hero = getHeroById(id);
        if (hero != null)
        {
            return hero.myCommonUser;
        }
        return null;
    }
    /// <summary>
    /// Falls back to animation id 1 when the local hero is absent.
    /// </summary>
    public int getMyHeroAniId()
    {
        if (heroMaps.ContainsKey(Constant.UId))
        {
            HeroController hero = heroMaps[Constant.UId];
            return hero.AniId;
        }
        return 1;
    }
    /// <summary>
    /// Returns the registry dictionary itself, so any change a caller makes alters the registry.
    /// </summary>
    public Dictionary<string, HeroController> getHeroList()
    {
        return heroMaps;
    }

    /// <summary>
    /// Clears the flag only where an AI hero already has that bomb id; no entries are added.
    /// </summary>
    public void resetAiHideBombListById(int _id)
    {
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            if (hero.aiModel)
            {
                if (hero.ai.ifHideBombList.ContainsKey(_id)) hero.ai.ifHideBombList[_id] = false;
            }
        }
    }

    /// <summary>
    /// Writes 0 for every hero, adding the key if needed; ifbombBaozha counts only entries above 0,
    /// so this explosion stops contributing to deaths.
    /// </summary>
    public void resetBombBaozhaVerLap(int id)
    {
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            hero.BaozhaVerlapTab[id] = 0;
        }
    }

    /// <summary>
    /// Returns (0,0) outside zombie battles or when no hero is a zombie. With several zombies, the
    /// last one in heroMapsKey order wins.
    /// </summary>
    public Vector2 getZombiePos()
    {
        if (Constant.battleType != BATTLE_TYPE.ZOMBIE)
        {
            return new Vector2(0, 0);
        }
        Vector2 pos = new Vector2(0, 0);
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            if (hero._modelZombieHelper.IsZombie)
            {
                pos = hero.MBody.Pos;
            }
        }
        return pos;
    }

    /// <summary>
    /// Returns the local hero, unless it is in revive countdown and not a zombie. In that case it
    /// returns the first hero in heroMapsKey order on the same team and not in countdown, or the
    /// local hero if no such hero exists.
    /// </summary>
    public HeroController getZombieLiveTeamId()
    {
        HeroController myhero = getMyHero();
        Vector2 pos = myhero.MBody.Pos;
        if (myhero.ifReviveDownTime && !myhero._modelZombieHelper.IsZombie)
        {//如果是复活倒计时且不是僵尸 设置僵尸的live teamid
            for (int i = 0; i < heroMapsKey.Count; i++)
            {
                string key = heroMapsKey[i];
                HeroController hero = heroMaps[key];
                if (hero.TeamId == myhero.TeamId && !hero.ifReviveDownTime)
                {
                    pos = hero.MBody.Pos;
                    myhero = hero;
                    break;
                }
            }
        }
        return myhero;//返回存活的队友
    }

    /// <summary>
    /// Debug models 1 and 3 ignore bomb hits entirely. A zombie is never killed: when StopTime has
    /// run out it drops anyone it holds, stops, restarts StopTime from reStopTime and plays the
    /// stun animation, and while StopTime is above 0 further hits do nothing.
    /// </summary>
    public void bombHeroDead(HeroController _hero, string uid)//炸弹杀人
    {
        if (Constant.isDebugModel == 1 || Constant.isDebugModel == 3) return;
        if (_hero._modelZombieHelper.IsZombie)
        {
            UnityEngine.Debug.Log("bombHeroDead " + _hero._modelZombieHelper.StopTime);
            if (_hero._modelZombieHelper.StopTime <= 0)
            {
                if (_hero._modelZombieHelper.zhuaPeopleHero != null)
                {
                    _hero._modelZombieHelper.releasePeople(false);//如果正在抓人唤醒
                }
                _hero.resetXYSpeed(false);
                _hero._modelZombieHelper.StopTime = _hero._modelZombieHelper.reStopTime;
                _hero.setYunAnimator();
                UnityEngine.Debug.Log("_hero._modelZombieHelper.StopTime " + _hero._modelZombieHelper.StopTime);
            }
            return;
        }
        // In zombie battles this stops an already dead hero from going through dead() a second
        // time.
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE && _hero.alive == false)
        {
            return;
        }
        UnityEngine.Debug.Log("被炸死了 " + _hero.Uid + " hahahahha" + AppDelegate.curFrame);
        // _alive is cleared before dead(uid) is called, and uid names the source of the explosion.
        _hero._alive = false;
        _hero.dead(uid);
        if (Constant.battleType == BATTLE_TYPE.ZOMBIE)
        {
            AppDelegate.reloadBattleResult = true;
            if (Instance.getMyHero()._modelZombieHelper.IsZombie)
            {//如果我变成僵尸
                // The victim's position is projected to the screen with the main camera and back
                // into UI-camera world space, with z set to 0, for the guide event.
                UnityEngine.Vector3 v3 = UnityEngine.Camera.main.WorldToScreenPoint(_hero.gameObject.transform.position);
                UnityEngine.Vector3 v32 = UICamera.currentCamera.ScreenToWorldPoint(v3);
                Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.GuideZombieStart, new GuideZombieItemVo(3, new UnityEngine.Vector3(v32.x, v32.y, 0), new UnityEngine.Vector3(0, 30, 0))));
            }
        }
    }

    /// <summary>
    /// For each living hero with wudiTime 0 and wudiState false, it computes the overlap of a 1x1
    /// box at the flame with a 1x1 box at the hero. The largest overlap per explosion id is kept in
    /// BaozhaVerlapTab. The hero dies when that overlap reaches Constant.heroDeadVerLap; otherwise
    /// stored overlaps are summed along rows and columns.
    /// </summary>
    public void ifbombBaozha(Vector2 flamePos, string uid, int id)//当前火焰是否爆炸这个人 火焰坐标 爆炸源 爆炸器材id
    {
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            Vector2 her = hero.MBody.Pos;
            if (hero._alive && hero.wudiTime == 0 && hero.wudiState == false)
            {
                float collider_size = 1;
                float collider_Height = 1;
                float her_size = 1;
                float her_height = 1;
                float lap = Constant.bbOverlap(flamePos.x, flamePos.y, collider_size, collider_Height,
                                    her.x, her.y, her_size, her_height);
                if (lap > 0)
                {
                    // Keeps only the maximum overlap for each explosion id, so repeated flames
                    // from one explosion do not stack.
                    if (!hero.BaozhaVerlapTab.ContainsKey(id) || hero.BaozhaVerlapTab[id] < lap)
                    {
                        hero.BaozhaVerlapTab[id] = lap;
                    }
                    if (hero.BaozhaVerlapTab[id] >= Constant.heroDeadVerLap)
                    {//如果本次炸弹的覆盖度大于死亡覆盖度
                        bombHeroDead(hero, uid);
                    }
                    else
                    {
                        float zongBaozhaVerlapx = 0;//存储当前人物纵横炸的量
                        float Xsize = 0;
                        float Ysize = 0;
                        // Tile ids from getTyId are used as keys into BaozhaVerlapTab. Tiles in
                        // the same column as their BaoZhaFrom source add to Xsize, and tiles in
                        // the same row add to Ysize. Example: with a threshold of 0.5, two column
                        // entries of 0.3 reach 0.6 and kill.
                        for (int j = 0; j < Constant.MapWidth; j++)
                        {
                            // The inner break only leaves the row loop, so this check stops the
                            // column scan once the hero has died.
                            if (!hero._alive) break;
                            for (int k = 0; k < Constant.MapHeight; k++)
                            {
                                int ty = Constant.getTyId(j, k);
                                if (hero._alive && hero.BaozhaVerlapTab.ContainsKey(ty) && hero.BaozhaVerlapTab[ty] > 0)
                                {
                                    zongBaozhaVerlapx += hero.BaozhaVerlapTab[ty];
                                    int mId = SingtonMgr.mapFactory.MapPointList[j, k].BaoZhaFrom;
                                    int mapX = Constant.getMapXById(mId);
                                    int mapY = Constant.getMapYById(mId);
                                    // A tile matching both the source column and the source row
                                    // counts toward Xsize only.
                                    if (j == mapX)
                                    {
                                        Xsize += hero.BaozhaVerlapTab[ty];
                                        if (Xsize >= Constant.heroDeadVerLap)
                                        {//如果y轴叠加起来大于死亡覆盖度
                                            UnityEngine.Debug.Log("被y集体炸死");
                                            bombHeroDead(hero, uid);
                                            break;
                                        }
                                    }
                                    else if (k == mapY)
                                    {
                                        Ysize += hero.BaozhaVerlapTab[ty];
                                        if (Ysize >= Constant.heroDeadVerLap)
                                        {//如果x轴叠加起来大于死亡覆盖度
                                            UnityEngine.Debug.Log("被x集体炸死");
                                            bombHeroDead(hero, uid);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the uid of the first other living hero strictly within 0.8 of uid's hero, or
    /// string.Empty if there is none. With isMove true only moving heroes count. uid must be
    /// registered.
    /// </summary>
    public string checkHeroToHero(string uid, bool isMove = true)
    {
        HeroController _hero = getHeroById(uid);
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            if (hero.alive)
            {
                if ((isMove && hero.isMoving()) || !isMove)
                {
                    if (hero.Uid != _hero.Uid && Vector2.Distance(_hero.MBody.Pos, hero.MBody.Pos) < 0.8f)
                    {
                        return hero.Uid;
                    }
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Stops every hero and clears AI paths. A hero that is dead with deadCurFrame 0 is revived
    /// when battleResultInt is 3 outside Unlimit battles. Living heroes lose their pet ride, pet
    /// display and current animation.
    /// </summary>
    public void stopAllHeroMove()
    {
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            hero.resetXYSpeed(false);
            if (hero.aiModel)
            {
                hero.ai.tLine.Clear();
            }
            if (!hero.alive && hero.deadCurFrame == 0 && Constant.battleType != BATTLE_TYPE.Unlimit && BattleUIController.Instance.battleResultInt == 3)
            {
                hero.zjRevive(false);
            }
            if (hero.alive)
            {
                hero.propHelper.setPetRide(0);
                hero._heroPetHelper.hidePet();
                hero.setStopAnmator(4);
            }
        }
    }

    /// <summary>
    /// A seed of 0 is replaced by startBattleTime + 1001. GRAB_BALL battles shuffle the per-team
    /// lists; all other battles shuffle the shared list.
    /// </summary>
    public void ShuffleRevivePos(int RandSeed = 0)//重排顺序
    {
        RandSeed = RandSeed == 0 ? AppDelegate.startBattleTime + 1001 : RandSeed;
        if (Constant.battleType == BATTLE_TYPE.GRAB_BALL)
        {
            Constant.Shuffle2(SingtonMgr.mapFactory.reviveTeamPointList, RandSeed);
        }
        else
        {
            Constant.Shuffle(SingtonMgr.mapFactory.revivePointList, RandSeed);
        }
    }

    /// <summary>
    /// Shuffles with seed offset 100 and places every hero through getRandRevivePos, then shuffles
    /// again with offset 200, so later getRevivePos calls read a different order. revivePosTimes is
    /// not reset.
    /// </summary>
    public void resetRevivePos()//重置复活点顺序
    {
        ShuffleRevivePos(AppDelegate.startBattleTime + 100);
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            Vector2 pos = Constant.getRandRevivePos(hero.TeamKey, hero.TeamId);
            hero.updatePos(pos.x, pos.y);
            if (hero._heroHYHelper != null)
            {
                hero._heroHYHelper.setReloadHYPos();
            }
            if (hero.propHelper != null)
            {
                hero.setSortLayer(false);
            }
        }
        ShuffleRevivePos(AppDelegate.startBattleTime + 200);
    }

    /// <summary>
    /// Hands out shuffled points in order and reshuffles when the cursor runs past the end.
    /// Example: with 4 points, calls 1 to 4 return indices 0 to 3, and call 5 reshuffles and
    /// returns index 0. In GRAB_BALL battles one cursor is shared by all teams but checked against
    /// the requested team's list size.
    /// </summary>
    public Vector2 getRevivePos(int teamid)//获取复活点
    {
        if ((Constant.battleType == protocol.BATTLE_TYPE.GRAB_BALL && revivePosTimes >= SingtonMgr.mapFactory.reviveTeamPointList[teamid].Count) //如果是夺球模式 超出当前队伍复活点
            || (Constant.battleType != protocol.BATTLE_TYPE.GRAB_BALL && revivePosTimes >= SingtonMgr.mapFactory.revivePointList.Count))//如果非夺球模式
        {
            revivePosTimes = 0;
            ShuffleRevivePos(AppDelegate.startBattleTime + AppDelegate.curFrame);
        }
        int revivePointidRand = Constant.battleType == BATTLE_TYPE.GRAB_BALL ? SingtonMgr.mapFactory.reviveTeamPointList[teamid][revivePosTimes] : SingtonMgr.mapFactory.revivePointList[revivePosTimes];
        revivePosTimes++;
        return new Vector2(Constant.getMapXById(revivePointidRand), Constant.getMapYById(revivePointidRand));
    }

    /// <summary>
    /// Counts heroes with deadCurFrame 0 per TeamId, and in zombie battles also requires alive.
    /// teamnum is the number of distinct teams counted. aliveTeam is indexed by TeamId and has 20
    /// slots.
    /// </summary>
    public void checkBattleResults(bool isEnd = false)
    {
        if (!AppDelegate.gameStart) return;
        HeroController myhero = Instance.getMyHero();
        int[] aliveTeam = new int[20];
        int teamnum = 0;
        for (int i = 0; i < Instance.heroMapsKey.Count; i++)
        {
            string key = Instance.heroMapsKey[i];
            HeroController hero = Instance.heroMaps[key];
            if (hero.deadCurFrame == 0)
            {
                if (Constant.battleType != BATTLE_TYPE.ZOMBIE || hero.alive)
                {
                    if (aliveTeam[hero.TeamId] == 0) teamnum++;
                    aliveTeam[hero.TeamId]++;
                }
            }
        }
        // A result is decided when at most one team remains, in every GRAB_BALL check, when no
        // zombie-mode team 2 hero remains, or when isEnd is set.
        if (teamnum <= 1 || Constant.battleType == BATTLE_TYPE.GRAB_BALL || (Constant.battleType == BATTLE_TYPE.ZOMBIE && aliveTeam[2] == 0) || isEnd == true)
        {//如果存活队伍小于2 或者僵尸模式人类全部阵亡
            if (Constant.battleType == BATTLE_TYPE.ONE_VS_ONE || Constant.battleType == BATTLE_TYPE.TWO_VS_TWO)//1v1 2v2
            {
                checkBattleResult();
            }
            else if (Constant.battleType == BATTLE_TYPE.TWO_VS_ALL)//2v全
            {
                checkBattleResult2();
            }
            else if (Constant.battleType == BATTLE_TYPE.ONE_VS_ALL)//1v全
            {
                checkBattleResult3();
            }
            else if (Constant.battleType == BATTLE_TYPE.BOMB || Constant.battleType == BATTLE_TYPE.FOOTBALL)//炸弹&&足球
            {
                if (teamnum > 1)
                {
                    BattleUIController.Instance.setBattleResult(3);
                }
                else
                {
                    BattleUIController.Instance.setBattleResult(aliveTeam[myhero.TeamId] > 0 ? 1 : 2);
                }
            }
            else if (Constant.battleType == BATTLE_TYPE.GRAB_BALL)//夺取模式
            {
                int ali = SingtonMgr.mapFactory.getBaseBallObjListByTid(1).Count;//存活队伍
                int ali2 = SingtonMgr.mapFactory.getBaseBallObjListByTid(2).Count;//存活队伍
                // The team holding more base balls wins; equal counts are a draw.
                if (ali == ali2)
                {
                    BattleUIController.Instance.setBattleResult(3);
                }
                else
                {
                    BattleUIController.Instance.setBattleResult((myhero.TeamId == 1 && ali > ali2) || (myhero.TeamId == 2 && ali2 > ali) ? 1 : 2);
                }
            }
            else if (Constant.battleType == BATTLE_TYPE.ZOMBIE && aliveTeam[2] == 0)
            {
                BattleUIController.Instance.setBattleResult(myhero._modelZombieHelper.IsZombie ? 1 : 2);
            }
        }
        else
        {
            // Spectating opens only on the exact frame the local hero died, so it triggers once.
            if (BaseData.OpenBaseMap[(int)Constant.battleType].IsGuard == 1 && AppDelegate.gameStart && !myhero.alive && myhero.deadCurFrame > 0 && myhero.deadCurFrame == AppDelegate.curFrame)
            {//观战
                BattleUIController.Instance.openLookBattle();
            }
        }

        // Zombie battles also end when no isZhuzi map object has NowBlood above 0. The result here
        // is 1 for humans and 2 for zombies. Both this block and the branch above can call
        // setBattleResult in the same call.
        if (AppDelegate.gameStart && Constant.battleType == BATTLE_TYPE.ZOMBIE)
        {//僵尸模式
            bool isEnd2 = true;
            for (int j = 0; j < Constant.MapWidth; j++)
            {
                for (int k = 0; k < Constant.MapHeight; k++)
                {//地图点
                    Point _point = SingtonMgr.mapFactory.MapPointList[j, k];
                    if (_point != null && _point.mapObj != null && _point.mapObj.isZhuzi && _point.mapObj.NowBlood > 0)
                    {
                        isEnd2 = false;
                    }
                }
            }
            if (isEnd2)
            {
                BattleUIController.Instance.setBattleResult(myhero._modelZombieHelper.IsZombie ? 2 : 1);
            }
        }
    }

    /// <summary>
    /// Counts heroes that are alive or have deadCurFrame &lt;= 0, split into the local team and all
    /// others. If both sides have heroes nothing is decided; only local gives 1, only others gives
    /// 2, and neither gives 3.
    /// </summary>
    public void checkBattleResult()//1v1
    {
        HeroController myhero = getMyHero();
        if (myhero == null) return;
        int mintemaliveNum = 0;//存储1队存活
        int minteamaliveNum2 = 0;//存储2队存活
        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            if (hero.alive || hero.deadCurFrame <= 0)
            {
                if (hero.TeamId == myhero.TeamId)
                {
                    mintemaliveNum++;
                }
                else
                {
                    minteamaliveNum2++;
                }
            }
        }
        if (mintemaliveNum > 0 && minteamaliveNum2 > 0)
        {
            return;
        }
        else if (mintemaliveNum > 0)
        {
            BattleUIController.Instance.setBattleResult(1);
        }
        else if (minteamaliveNum2 > 0)
        {
            BattleUIController.Instance.setBattleResult(2);
        }
        else
        {
            BattleUIController.Instance.setBattleResult(3);
        }
    }

    /// <summary>
    /// Counts alive heroes as checkBattleResult does. When one side has survivors and the other has
    /// none, that side wins, and a loss also reports the enemy survivor count.
    /// </summary>
    public void checkBattleResult2()//2v all
    {
        HeroController mintHero = getMyHero();
        if (mintHero == null) return;
        bool mintesdead = false;//我的队伍全死了
        if (!mintHero.alive && mintHero.deadCurFrame > 0)
        {
            mintesdead = true;
        }

        int mintemaliveNum = 0;//存储1队存活
        int minteamaliveNum2 = 0;//存储2队存活

        for (int i = 0; i < heroMapsKey.Count; i++)
        {
            string key = heroMapsKey[i];
            HeroController hero = heroMaps[key];
            if (hero.alive || hero.deadCurFrame <= 0)
            {
                if (hero.TeamId == mintHero.TeamId)
                {
                    mintemaliveNum++;
                }
                else
                {
                    minteamaliveNum2++;
                }
            }
        }
        if (minteamaliveNum2 == 0 && mintemaliveNum > 0)
        {
            BattleUIController.Instance.setBattleResult(1);
        }
        else if (minteamaliveNum2 > 0 && mintemaliveNum == 0)
        {
            BattleUIController.Instance.setBattleResult(2, minteamaliveNum2);
        }
        else if (minteamaliveNum2 == 0 && mintemaliveNum == 0)
        {
            int aliveframe = 0;//当前达到的最高存活帧
            int aliveteamid = 0;
            for (int i = 0; i < heroMapsKey.Count; i++)
            {
                string key = heroMapsKey[i];
                HeroController hero = heroMaps[key];
                if (!hero.alive && hero.deadCurFrame > 0)
                {
                    if (aliveframe == 0 || aliveframe < hero.deadCurFrame)
                    {
                        aliveframe = hero.deadCurFrame;
                        aliveteamid = hero.TeamId;
                    }
                }
            }
            if (aliveteamid == mintHero.TeamId)
            {
                BattleUIController.Instance.setBattleResult(1);
            }
            else
            {
                BattleUIController.Instance.setBattleResult(2);
            }

        }
    }

    public void checkBattleResult3()//1vall
    {
    }

    /// <summary>
    /// Messages from unknown uids are logged and ignored. isbroadcast is true for a human sender
    /// other than the local player in the GUANFANG model, and only case 18 reads it. yMoveFace is
    /// reset before any control code is applied.
    /// </summary>
    public void dispatchMsg(protocol.BattleMsg msg, int flameId)//进行广播
    {
        if (!heroMaps.ContainsKey(msg.uid))
        {
            UnityEngine.Debug.Log("找不到hero");
            return;
        }
        HeroController sender = heroMaps[msg.uid];
        bool isbroadcast = false;
        if (sender.aiModel == false && Constant.GameModel == (int)GameModel.GUANFANG && Constant.UId != msg.uid)
        {
            isbroadcast = true;
        }
        sender.yMoveFace = 0;
        switch (msg.ctrl)
        {
            case 1:
                sender.setMoving(true, 1);//右移
                break;
            case 2:
                sender.setMoving(true, -1);//左移
                break;
            case 3:
                sender.movingUp(true);//上移
                break;
            case 4:
                sender.movingDown(true);//下移
                break;
            case 5:
                sender.resetXYSpeed(true);//stop
                break;
            case 6:
                sender.setAttacking(true, msg.val, msg.crit);//放炸弹
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 12:
                break;
            case 13:
                break;
            case 14://炸弹直接爆炸
                // msg.val is the bomb id; a missing bomb is only logged.
                BombController hbo = SingtonMgr.bombFactory.getBombList(msg.val);
                if (hbo != null)
                {
                    hbo.bombBaozha();
                }
                else
                {
                    UnityEngine.Debug.Log("爆炸找不到 目标" + msg.val);
                }
                break;
            case 15:
                BombController hbo2 = SingtonMgr.bombFactory.getBombList(msg.val);
                if (hbo2 != null)
                {
                    // kUid goes through Int32.Parse, which throws FormatException on non-numeric
                    // text.
                    hbo2.startMove(msg.crit, msg.val, Int32.Parse(msg.kUid));
                }
                break;
            case 16:
                break;
            case 17:
                UnityEngine.Debug.Log("使用道具");
                sender.propHelper.useRightToolCtrl(msg.posX, msg.posy);
                sender.playMusic(7);
                break;
            case 18:
                if (isbroadcast)
                {
                    sender.propHelper.removeProp(msg.val);
                }
                break;
            case 19:
                UnityEngine.Debug.Log("useRightToolAnjian " + msg.val);
                sender.propHelper.useRightToolAnjian(msg.val, msg.crit);
                break;
            case 20://松开抓人按钮
                sender._modelZombieHelper.releasePeople(false);
                break;
            case 999:

                break;
            // Skipped for the local player's own uid. When this client recorded a tile for the
            // sender at frame msg.val, a differing msg.crit builds a diagnostic string and sends
            // it through sendErrorLog.
            case 1000://位置对比
                if (sender.Uid == Constant.UId) return;
                if (heroTBPosList.ContainsKey(sender.Uid) && heroTBPosList[sender.Uid].ContainsKey(msg.val))
                {
                    if (heroTBPosList[sender.Uid][msg.val] != msg.crit)
                    {
                        HeroController myhero = getMyHero();
                        string tb = "uid:" + sender.Uid + "在uid:" + myhero.Uid + "的位置不一致 pos1:" + msg.crit + ",pos2:" + heroTBPosList[sender.Uid][msg.val];
                        tb += " ,curframe :" + AppDelegate.curFrame + ", ";
                        tb += " ,battleType :" + (int)Constant.battleType + ", ";
                        tb += " ,mapid :" + SingtonMgr.mapFactory.nowMapId + ", ";
                        tb += " ,starttime :" + AppDelegate.startBattleTime + ", ";
                        tb += " ,status:" + Constant.getStatus() + " isReNet:" + AppDelegate.isReNet;
                        tb += " ,battleid:" + Model.battleVo.battleId;
                        Debug.Log(tb);
                        Constant.sendErrorLog(tb);
                    }
                    else
                    {
                        Debug.Log("muid " + Constant.UId + " quid " + sender.Uid + "未发现异常 " + AppDelegate.curFrame);
                    }
                }
                else
                {
                    Debug.Log("数据异常数据异常数据异常数据异常数据异常数据异常");

                }
                break;
            default:
                break;
        }
    }
}
