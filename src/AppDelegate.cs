/*
 * Runs a battle scene from one MonoBehaviour whose mostly static fields hold the battle's shared
 * state for other classes to read and write. Awake and Start find the local team, set up the
 * camera, map and resources, and register network listeners. FixedUpdate then calls updateBattle,
 * which either advances a local simulation step (JUJI mode) or drains the network frame queue
 * through frameLoop, running one logicLoop step per frame. logicLoop updates every grid cell, then
 * heroes, bombs and queued messages, in a fixed order. endBattle resets the static state so the
 * next battle starts from defaults, and createBattleResult builds the result panel.
 */
using protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AppDelegate : MonoBehaviour
{
    public static int TeamId = 1;
    public static int SecondFrame = 60;
    private static int nowFlameNum = 1;
    private static float gameEndTime = 180f;
    private static bool isCheckAddAi = true;
    /// <summary>
    /// Frame count that curFrame must exceed before logicLoop sets gameStart; closeNewHelper shifts
    /// it by the frame at which the helper closed, and endBattle restores 210.
    /// </summary>
    public static int startFrame = 210;
    public static int MyBattleTeamId = 1;
    public static bool joinStart;
    public static bool gameStart;
    private static string uId;

    private float delayReviveTime;
    private float dealTime;
    private float curFrameTime;
    public static int curFrame;
    public static int curMainFrame;
    /// <summary>
    /// Counts consecutive frameLoop calls that find an empty network queue while gameStart holds;
    /// reaching 180 triggers the offline handling, and any received message resets it to zero.
    /// </summary>
    public static int delayFrameNum;
    public static bool isRevive;
    private float fpsCountTime;
    private float fpsDeltaTime;
    private static float nowAllTime;
    /// <summary>
    /// Messages held until the end of the next logicLoop step; they are read by keys 0 to Count-1,
    /// so whoever fills it must use consecutive keys starting at 0.
    /// </summary>
    public static Dictionary<int, BattleMsg> battleDJMsg;
    private static float addHeroDelay;
    public static int RandMapInt;
    public static AudioSource[] audioSources;
    public static AudioSource bgAudioSource;
    public static int startBattleTime;
    public static List<TeamBattleUser> TeamList;
    public static Dictionary<int, Dictionary<int, TeamBattleUser>> TeamListById;
    public static long BattleId;

    public static AudioSource DraAudioSource;
    public static Camera battleCamera;
    public static int battleCurFrame;
    public static bool reloadBattleResult;

    /// <summary>
    /// Set by the first closeNewHelper call so that later calls return early.
    /// </summary>
    private static bool isCloseHelper;

    /// <summary>
    /// Makes updateBattle set the start time and call enterBattle2 only once after Start clears it.
    /// </summary>
    private static bool isReloadUi;

    public static int nowBattlePeoNum;
    public static int nowBattleTeamNum;
    public static resLoad _resLoadClass;

    public static int isReNet;

    private int startPauseTime;
    /// <summary>
    /// Fixed time step, in seconds, passed to every mUpdate call in a logic step and added to
    /// curFrameTime on each FixedUpdate.
    /// </summary>
    private float perFrameTime = 0.017f;
    private float showTime = 1f;
    private bool istest = true;

    public static string UID
    {
        get { return uId; }
        set { uId = value; }
    }

    private void Awake()
    {
        // TeamList must already be filled before this component wakes; if no entry matches
        // Constant.UId, MyBattleTeamId keeps its previous value.
        for (int i = 0; i < TeamList.Count; ++i)
        {
            TeamBattleUser user = TeamList[i];
            if (user.uid == Constant.UId)
            {
                MyBattleTeamId = user.tId;
                break;
            }
        }
        nowBattlePeoNum = TeamList.Count;
        nowBattleTeamNum = BaseData.OpenBaseMap[(int)Constant.battleType].TeamNum;

        // On an active object AddComponent runs each component's Awake at once, so these are in
        // place before Start and the first FixedUpdate.
        gameObject.AddComponent<BattleUIController>();
        gameObject.AddComponent<HeroManger>();
        gameObject.AddComponent<BattleResultData>();
    }

    void Start()
    {
        // Seeds Unity's random generator from the current timestamp, so random values differ per
        // battle; the camera is found by object name and must exist in the scene.
        UnityEngine.Random.seed = Constant.GetTimeStamp(true);
        GameObject battleCameraObj = GameObject.Find("battleCamera");
        battleCamera = battleCameraObj.GetComponent<Camera>();

        _resLoadClass = new resLoad();
        _resLoadClass.initList();

        isReNet = 0;

        isReloadUi = false;

        // A fresh message dictionary is made for each battle, and logicLoop replaces it again
        // after each dispatch.
        battleDJMsg = new Dictionary<int, BattleMsg>();

        DraAudioSource = GetComponent<AudioSource>();
        SingtonMgr.mapFactory.createMap();

        // Revive is allowed only when the map config for the current battle type has IsRevive
        // above zero.
        if (BaseData.OpenBaseMap[(int)Constant.battleType].IsRevive > 0)
        {
            isRevive = true;
        } else
        {
            isRevive = false;
        }
    }

    #region 监听事件

    private void OnEnable()
    {
        MsgManager.Instance.addEventListener(MSG.BattleReLogin, new GluffyEvent(this.onBattleReLogin), 0);
        MsgManager.Instance.addEventListener(MSG.BattleFrameList, new GluffyEvent(this.onBattleFrameList), 0);
    }

    private void OnDisable()
    {
        MsgManager.Instance.removeEventListener(MSG.BattleReLogin, new GluffyEvent(this.onBattleReLogin));
        MsgManager.Instance.removeEventListener(MSG.BattleFrameList, new GluffyEvent(this.onBattleFrameList));
    }

    public void onBattleReLogin(GameEventArgs e)
    {
        Message message = e.data as Message;
        // Only a response whose errcode is exactly "2000" is acted on; any other reply, or one
        // without a response, leaves the battle as it is.
        if (message.response != null && !string.IsNullOrEmpty(message.response.errcode) && message.response.errcode.Equals("2000"))
        {
            // The battle is over: no more reconnecting to it.
            NetManager.Instance.battleOffLine = false;

            if (BattleUIController.Instance != null)
            {
                BattleUIController.Instance.clearBattleUi();
            }

            // Once the battle UI is cleared, the main city init command is run to leave the
            // battle.
            new MaincityInitCmd("maincity", "maincity", null).execute();
        }
    }

    public void onBattleFrameList(GameEventArgs e)
    {
        NetManager.Instance.onBattleFrameList(e);
    }

    public static void setBattleStartTime(long time)
    {
        // Keeps the last seven decimal digits of time: 9876543210 becomes "6543210" and then
        // 6543210. The time must have at least seven digits, or Substring throws
        // ArgumentOutOfRangeException. A positive Constant.testStartTime overrides the parsed
        // value.
        string timeStr = string.Empty + time;
        timeStr = timeStr.Substring(timeStr.Length - 7);
        startBattleTime = int.Parse(timeStr);
        if (Constant.testStartTime > 0)
        {
            startBattleTime = Constant.testStartTime;
        }
    }

    #endregion

    public static void battleStartSet()
    {
        // Does nothing until Start has created the map factory and the audio source. Map ids 2, 4,
        // 5, 6 and 7 loop "bg_xiaoqu"; ids 1 and 3, and any other id, loop "bg_haidao".
        if (SingtonMgr.mapFactory == null || DraAudioSource == null)
        {
            return;
        }

        if (SingtonMgr.mapFactory.nowMapId == 1)
        {
            Constant.playAudio(DraAudioSource, "bg_haidao", true, 1);
        }
        else if (SingtonMgr.mapFactory.nowMapId == 2 || SingtonMgr.mapFactory.nowMapId == 4)
        {
            Constant.playAudio(DraAudioSource, "bg_xiaoqu", true, 1);
        }
        else if (SingtonMgr.mapFactory.nowMapId == 3)
        {
            Constant.playAudio(DraAudioSource, "bg_haidao", true, 1);
        }
        else if (SingtonMgr.mapFactory.nowMapId == 5)
        {
            Constant.playAudio(DraAudioSource, "bg_xiaoqu", true, 1);
        }
        else if (SingtonMgr.mapFactory.nowMapId == 6)
        {
            Constant.playAudio(DraAudioSource, "bg_xiaoqu", true, 1);
        }
        else if (SingtonMgr.mapFactory.nowMapId == 7)
        {
            Constant.playAudio(DraAudioSource, "bg_xiaoqu", true, 1);
        }
        else
        {
            Constant.playAudio(DraAudioSource, "bg_haidao", true, 1);
        }
    }

    public static void closeBattleAudio()
    {
        // Requires Start to have set DraAudioSource; this method has no null check.
        DraAudioSource.Stop();
    }

    public static void endBattle()
    {

        // Static fields outlive this component, so each battle's shared state is reset here. The
        // map, pooled objects, heroes, physics and singletons are cleared first, then the frame
        // counters and team data return to their defaults.
        gameStart = false;
        joinStart = false;
        SingtonMgr.mapFactory.clear();
        PoolManager.Instance.clear(null);
        HeroManger.Instance.clear();
        PhysicsWorld.Instance.destory();
        SingtonMgr.reset();

        curFrame = 0;
        curMainFrame = 0;
        isCheckAddAi = true;

        startBattleTime = 0;
        // TeamList is cleared, so it must be filled again before the next AppDelegate Awake reads
        // it.
        TeamList = null;
        Constant.GameModel = (int)GameModel.GUANFANG;
        addHeroDelay = 0;

        isCheckAddAi = true;

        startFrame = 210;

        battleCurFrame = 0;

        // BattleUIController.Instance must still exist at this point.
        GameObject.Destroy(BattleUIController.Instance.battleUiObj);

        System.GC.Collect();
    }

    private void updateBattle()
    {
        // Runs once, when the loading proxy first reports that the battle has begun; the start
        // time is taken from the proxy before enterBattle2 is called.
        if (!isReloadUi && Proxy.battleLoadingProxy.isBattleBegin)
        {
            isReloadUi = true;
            setBattleStartTime(Proxy.battleLoadingProxy.startTime);
            //开始战斗
            Proxy.battleLoadingProxy.enterBattle2();
        }

        if (Constant.runModel != (int)RunModel.VRS && BattleUIController.Instance != null) //不是录像
        {
            BattleUIController.Instance._uiController2.yaoganJoy.mUpdate();
        }

        // curFrameTime is zero after each step and grows by exactly perFrameTime, so the check
        // below passes on every FixedUpdate while the battle runs and messages are not stopped.
        if (Proxy.battleLoadingProxy.isBattleBegin && !NetManager.Instance.stopBattleMsg)
        {
            curFrameTime += perFrameTime;
            if (curFrameTime >= perFrameTime)
            {
                // JUJI mode advances its own frame counter and simulation locally; every other
                // mode advances only as far as network frames have arrived, through frameLoop.
                if (Constant.GameModel == (int)GameModel.JUJI)
                {
                    curFrame++;
                    logicLoop();
                    PhysicsWorld.Instance.update();
                }
                else
                {
                    frameLoop();
                }
                curFrameTime = 0;
            }
        }
    }

    void FixedUpdate()
    {
        updateBattle();
    }

    public static void closeNewHelper()
    {
        if (isCloseHelper)
        {
            return;
        }

        // Moves the start threshold so the countdown begins when the helper closes: closing at
        // curFrame 400 turns 210 into 610, and gameStart is set once curFrame reaches 611.
        startFrame += curFrame;
        isCloseHelper = true;

        BattleUIController.Instance.startActionObj1.SetActive(true);
        BattleUIController.Instance.playAudio((int)AudioKind.BATTLE_START, false);
    }

    public static bool isShowNewHelper()
    {
        // Returns false only when relayRoleNum is at most 1, showNewTip is true and the helper has
        // not been closed; logicLoop holds gameStart back while it is false.
        if (HeroManger.Instance.relayRoleNum > 1)
        {
            return true;
        }
        if (!Proxy.indexSceneProxy.showNewTip() || isCloseHelper)
        {
            return true;
        }
        return false;
    }

    private void logicLoop()
    {
        // gameStart is set at most once per battle: when curFrame passes startFrame, the helper no
        // longer blocks and no battle result has been recorded.
        if (isShowNewHelper() && BattleResultData.Instance != null && BattleResultData.Instance.battleResultInt == 0)
        {
            if (!gameStart)
            {
                if (curFrame > startFrame)
                {
                    gameStart = true;
                }
            }
        }

        battleCurFrame++;

        if (BattleUIController.Instance != null)
        {
            BattleUIController.Instance.mUpdate(perFrameTime);
        }

        // The warning list is rebuilt from scratch on each step, keyed 0, 1, 2 and so on in grid
        // order.
        SingtonMgr.mapFactory.WarnMapsList = new Dictionary<int, Point>();
        //生成爆炸
        for (int i = 0; i < Constant.MapWidth; i++)
        {
            for (int j = 0; j < Constant.MapHeight; j++)
            {
                // This pass covers the whole grid before the update pass below, so every explosion
                // flagged since the last step is created before any bomb, prop or tile is updated.
                // The flag is cleared so that each explosion is created once.
                if (SingtonMgr.mapFactory.MapPointList[i, j] != null)
                {
                    Point mapPoint = SingtonMgr.mapFactory.MapPointList[i, j];
                    if (mapPoint.isBaoZha != 0)
                    {
                        SingtonMgr.bombFactory.createBaozhaFlame(mapPoint.Id, mapPoint.isBaoZha);
                        mapPoint.isBaoZha = 0;
                    }
                }
            }
        }

        HeroController myHero = HeroManger.Instance.getMyHero();

        for (int i = 0; i < Constant.MapWidth; i++)
        {
            for (int j = 0; j < Constant.MapHeight; j++)
            {
                Point mapPoint = SingtonMgr.mapFactory.MapPointList[i, j];
                if (mapPoint != null)
                {
                    // Parent is cleared on every non-null cell on each step.
                    SingtonMgr.mapFactory.MapPointList[i, j].Parent = null;
                    if (mapPoint.bombObj != null)
                    {
                        mapPoint.bombObj.mUpdate(perFrameTime);
                    }
                    if (myHero != null && myHero.propHelper != null && mapPoint.mapObj != null)
                    {
                        bool isAdd = false;
                        // A cell is in range when its Euclidean distance from the hero is within
                        // TouShiJingSize. With size 2 and the hero at (5,5), cell (6,6) at 1.41 is
                        // in range and cell (6,7) at 2.24 is not. Only cells with a mapObj are
                        // tested.
                        if (myHero.propHelper.TouShiJingSize > 0 && Vector2.Distance(myHero.MBody.Pos, new Vector2(i, j)) <= myHero.propHelper.TouShiJingSize)
                        {
                            isAdd = true;
                        }
                        //创建地图道具
                        if (isAdd && mapPoint.mapPropId != 0 && mapPoint.propObj == null)
                        {
                            // A hidden prop is created once it is in range; mapPropId is then set
                            // to 0 so later steps skip creating it.
                            PropController pc = SingtonMgr.propFactory.createProp(mapPoint.Id, mapPoint.mapPropId, new Vector2(i, j), string.Empty);
                            mapPoint.setMapPropId(0);
                        }
                        if (mapPoint.propObj != null)
                        {
                            if (isAdd)
                            {
                                mapPoint.propObj.setTouShiAction(true);
                            }
                            else
                            {
                                mapPoint.propObj.setTouShiAction(false);
                            }
                        }
                    }

                    if (mapPoint.propObj != null)
                    {
                        mapPoint.propObj.mUpdate(perFrameTime);
                    }
                    if (mapPoint.mapObj != null)
                    {
                        mapPoint.mapObj.mUpdate(perFrameTime);
                    }

                    if (mapPoint.IsWarn == 105)
                    {
                        // Cells at warning level 105 count down their bomb timer; only those still
                        // at 105 afterwards go into WarnMapsList.
                        mapPoint.subBombWarnTime(perFrameTime);
                        if (mapPoint.IsWarn == 105)
                        {
                            SingtonMgr.mapFactory.WarnMapsList.Add(SingtonMgr.mapFactory.WarnMapsList.Count, mapPoint);
                        }
                    }

                    // With the radar item, every non-wall cell with any warning gets a warning
                    // line; every other cell has its line removed, so lines disappear as soon as
                    // the condition stops holding.
                    if (myHero != null && myHero.propHelper != null && myHero.propHelper.isLeiDa && mapPoint.IsWall == 0 && mapPoint.IsWarn > 0)
                    {
                        SingtonMgr.mapFactory.addMapWarnLine(i, j);
                    }
                    else
                    {
                        SingtonMgr.mapFactory.removeMapWarnLine(i, j);
                    }

                    //5秒后 取消警示帧
                    if (mapPoint.IsWarn > 101 && mapPoint.IsWarn < 105)
                    {
                        // Levels 102 to 104 are cleared once curFrame exceeds lastUpdateWarnFrame
                        // plus 300: a level last updated at frame 1000 is cleared at frame 1301. A
                        // lastUpdateWarnFrame of 0 is never cleared here.
                        if (mapPoint.lastUpdateWarnFrame != 0 && mapPoint.lastUpdateWarnFrame + 300 < curFrame)
                        {
                            mapPoint.setIsWarn(0, 0.5f);
                            mapPoint.resetbombWarnVal();
                        }
                    }
                }
            }
        }

        if (null != HeroManger.Instance)
        {
            //处理英雄 爆炸  道具
            HeroManger.Instance.mUpdate(perFrameTime);
        }
        if (SingtonMgr.bombFactory != null)
        {
            SingtonMgr.bombFactory.mUpdate(perFrameTime);
        }

        if (null != HeroManger.Instance)
        {
            HeroManger.Instance.reloadAddScore();
        }

        // Queued messages are dispatched after this step's hero and bomb updates, and reading keys
        // 0 to Count-1 throws if a key is missing. The dictionary is then replaced with a new one.
        if (battleDJMsg.Count > 0)
        {
            for (int i = 0; i < battleDJMsg.Count; i++)
            {
                HeroManger.Instance.dispatchMsg(battleDJMsg[i], (int)GameHandleKind.SOURCEKIND_DUANXIN);
            }
            battleDJMsg.Clear();
            battleDJMsg = new Dictionary<int, BattleMsg>();
        }

        if (reloadBattleResult)
        {
            // The flag is consumed only when HeroManger.Instance exists; otherwise it stays set
            // and is checked again on a later step.
            if (null != HeroManger.Instance)
            {
                reloadBattleResult = false;
                HeroManger.Instance.checkBattleResults(false);
            }
        }

        // Forces a garbage collection every 500 frames after frame 500, that is at 1000, 1500 and
        // so on.
        if (curFrame > 500)
        {
            if (curFrame % 500 == 0)
            {
                System.GC.Collect();
            }
        }
    }

    private void frameLoop()
    {
        // Each dequeued non-null message is one frame: it increments curFrame and runs logicLoop,
        // then hands the message to MsgManager, so the message is handled after that step's
        // simulation updates.
        int count = 0;
        bool isEmpty = true;
        while (NetManager.Instance.MsgQue.Count > 0)
        {
            isEmpty = false;
            Message ms;
            lock (NetManager.lockObj)
            {
                ms = NetManager.Instance.MsgQue.Dequeue();
            }
            if (ms != null)
            {
                ++count;
                ++curFrame;
                // GameTime is counted in whole seconds at 60 frames per second, so curFrame 125
                // gives 2.
                SingtonMgr.gameManager.GameTime = Convert.ToInt32(curFrame / 60);
                if (ms.response != null)
                {
                    // Once the game has started, a FrameId that is not the previous one plus one
                    // is logged as a lost key frame, but the new FrameId is still adopted.
                    if (curMainFrame + 1 != ms.response.battleSyncResponse.FrameId && gameStart)
                    {
                        Debug.LogError("关键帧丢失  " + curMainFrame + "     " + ms.response.battleSyncResponse.FrameId);
                    }
                    curMainFrame = ms.response.battleSyncResponse.FrameId;
                }
                logicLoop();
                MsgManager.Instance.handleOneMsg(ms);
                if (BattleUIController.Instance.battleResultInt == 0)
                {
                    PhysicsWorld.Instance.update();
                }
                
                // Limits catch-up per call: the loop stops when at most one message remains, after
                // 51 messages, or after 11 when runModel is not ZHUJI. With 30 messages queued in
                // that mode, 11 are processed now and the rest on later calls.
                if (NetManager.Instance.MsgQue.Count <= 1 || count > 50 || (Constant.runModel != (int)PlatModel.ZHUJI && count > 10))
                {
                    break;
                }
            }
        }
        // A call that finds no messages counts toward disconnection while gameStart holds; 180
        // consecutive empty calls set isReNet and hand off to NetManager's offline handling.
        if (isEmpty)
        {
            if (gameStart)
            {
                delayFrameNum++;
                if (delayFrameNum >= 30 * 6)
                {
                    isReNet = 1;
                    Debug.Log("断线  " + curMainFrame);
                    NetManager.Instance.onBattleOffLine();
                }
            }
        }
        else
        {
            delayFrameNum = 0;
        }
    }

    public static void createBattleResult(BattleRecord _battleRecord, bool isBattleBack = false, string uid = "")
    {
        // A null, incomplete or empty record only shows a tip and builds no panel.
        if (_battleRecord == null || _battleRecord.individualBattleRecord == null || _battleRecord.battleRecordUserList == null || _battleRecord.battleRecordUserList.Count == 0)
        {
            Proxy.textTipProxy.addText("战报详情为空");
            return;
        }

        int resultType = (int)BattleResultKind.RESULT_WIN;
        BATTLE_TYPE kind = _battleRecord.individualBattleRecord.battleType;
        // The map's EndType picks the panel prefab: 2 selects the RESULT_ZST layout and any other
        // value RESULT_WIN. The pooled object name is "battleResult" followed by that enum's
        // integer value.
        if (BaseData.OpenBaseMap[(int)kind].EndType == 2)
        {
            resultType = (int)BattleResultKind.RESULT_ZST;
        }

        GameObject res = PoolManager.Instance.GetObj("battleResult" + resultType, "prefabs", null);
        Utils.setParent(res, View.ui.uiParent);
        BattleResultController _controller = res.GetComponent<BattleResultController>();
        _controller.init(_battleRecord, resultType, isBattleBack, _battleRecord.individualBattleRecord.battleType, uid);

        // The panel is registered with the battle UI only while one exists.
        if (BattleUIController.Instance != null)
        {
            BattleUIController.Instance.setbattleResultObj(res);
        }
    }

    public void OnApplicationPause(bool isPause)
    {
        // Pause and resume times are cut to whole seconds, so pausing at 10.9 s and resuming at
        // 14.6 s counts 4 s.
        if (isPause)
        {
            startPauseTime = (int)Time.realtimeSinceStartup;
        }
        else
        {
            int pauseTime = (int)Time.realtimeSinceStartup - startPauseTime;
            // Only JUJI mode, which counts frames locally, moves curFrame ahead, by 60 frames per
            // paused second; 4 s adds 240.
            if (gameStart && Constant.GameModel == (int)GameModel.JUJI)
            {
                curFrame += pauseTime * 60;
            }
        }
    }
}
