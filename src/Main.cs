/*
 * Boots the client and drives its lifecycle. Awake fills the View statics and the UI root; Start
 * registers event listeners and begins either operator login through an OperateLogin component or
 * direct data loading. Events then chain: login, config and resource events call loadData, whose
 * DataLoaded event runs onBaseDataLoaded, which resets Model, applies login data and starts
 * loadBase to load UI and connect. Each frame, Update polls NetManager's connection-change flags,
 * and coroutines retry battle and game connections on fixed schedules before giving up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.Detectors;
using protocol;

public class Main : MonoBehaviour
{

    /// <summary>
    /// Latches after the first detection, so a speed hack is reported at most once per run.
    /// </summary>
    public bool _cheated = false;

    public static GameObject uiRoot;

    private bool logined = false;

    private const string BuglyAppIDForAndroid = "YOUR_BUGLY_APP_ID";

    void Awake()
    {
        Constant.init();

        // UnityScale setup base class
        ScreenManager.init();
        View.main = this;
        View.scene = gameObject.AddComponent<Scene>();
        // GetComponent, not AddComponent, so a NetWebManager must already sit on this GameObject.
        // Without one, loadBase fails at CheckVersion.
        View.netWebManager = gameObject.GetComponent<NetWebManager>();

        // UnityScale load UI
        uiRoot = Instantiate(Resources.Load("UIRoot")) as GameObject;
        // Parenting the UI root under this object lets the DontDestroyOnLoad call in Start keep
        // the UI across scene loads as well.
        uiRoot.transform.parent = transform;
        View.ui = uiRoot.AddComponent<UI>();
        gameObject.AddComponent<Heartbeat>();
        gameObject.AddComponent<WebSocketManager>();
    }

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;

        initBuglySDK();

        DontDestroyOnLoad(gameObject);
        MsgManager.Instance.init(this);
        // These listeners are registered before loadData runs below, so a DataLoaded raised by
        // BaseData.init is not missed.
        Model.eventManager.addEventListener(BaseEvent.H5Logined, onH5Logined);
        Model.eventManager.addEventListener(BaseEvent.WdLogined, onWdLogined);
        Model.eventManager.addEventListener(BaseEvent.ConfigLoaded, onConfigLoaded);
        Model.eventManager.addEventListener(BaseEvent.OperateLogined, onOperateLogined);
        Model.eventManager.addEventListener(BaseEvent.ResouceUpdated, onResouceUpdated);
        Model.eventManager.addEventListener(BaseEvent.DataLoaded, onBaseDataLoaded);
        MsgManager.Instance.addEventListener(MSG.Login, onLogin);
        MsgManager.Instance.addEventListener(MSG.KickByRepeatLogin, onKickByRepeatLogin);

        // In operator mode, data loading waits until OperateLogin raises OperateLogined after its
        // web login. Otherwise it starts at once.
        if (Constant.operateModel != (int)OperateEnum.NONE)
        {
            View.operateLogin = gameObject.AddComponent<OperateLogin>();
        }
        else
        {
            loadData();
        }
        testWebSocket();

        // 检测加速器
        if (Constant.runModel == 1)
        {
            // Detection runs only when runModel is 1.
            SpeedHackDetector.StartDetection(OnSpeedHackDetected);
        }
        
        // Raises a Timing event every second for as long as this object lives.
        StartCoroutine(delayTiming());
    }

    void initBuglySDK()
    {
        BuglyAgent.InitWithAppId(BuglyAppIDForAndroid);
        BuglyAgent.EnableExceptionHandler();
    }

    void OnSpeedHackDetected()
    {
        if (!_cheated)
        {
            _cheated = true;
            Constant.sendErrorLog("使用加速器");
        }
    }

    void onLogin(GameEventArgs e)
    {
        Model.userLogined = true;
    }
    /// <summary>
    /// A repeat login elsewhere clears userLogined, which stops PreventAddiction's counting. It
    /// then shows error 10003 through offline, which quits on confirm.
    /// </summary>
    void onKickByRepeatLogin(GameEventArgs e)
    {
        Model.userLogined = false;
        offline(BaseData.ErrorBaseMap[10003].Text);
    }

    void FixedUpdate()
    {
        // Network ticking runs at the fixed timestep rather than once per rendered frame.
        NetManager.Instance.update(Time.fixedDeltaTime);   
    }

    void Update()
    {
        // 游戏服
        if (NetManager.Instance.gameServerConnectChanged)
        {
            // Each flag is cleared before it is handled, so every connection change is acted on
            // once.
            NetManager.Instance.gameServerConnectChanged = false;
            // On a game-server connect, the login screen proceeds. On a drop, its connect button
            // is shown again for a manual retry.
            if (NetManager.Instance.isConnected(ServerEnum.game))
            {
                Proxy.inputIDProxy.onConnectSuccess();
            }
            else
            {
                Proxy.inputIDProxy.view.btnConnect.SetActive(true);
            }
        }

        // 战斗服
        if (NetManager.Instance.battleServerConnectChanged)
        {
            NetManager.Instance.battleServerConnectChanged = false;
            if (NetManager.Instance.isConnected(ServerEnum.battle))
            {
                // In a running game, only the GUANFANG mode sends a relogin, and other modes send
                // nothing. Before the game starts, a fresh battle login with the current battleId
                // is sent.
                if (AppDelegate.gameStart)
                {
                    if (Constant.GameModel == (int)GameModel.GUANFANG)
                    {
                        new BattleReLoginRqst(Model.battleVo.battleId).send();
                    }
                }
                else
                {
                    new BattleLoginRqst(Model.battleVo.battleId).send();
                }
            }
        }

        if (NetManager.Instance.isOfflineChanged)
        {
            NetManager.Instance.isOfflineChanged = false;
            // tryReconnectGame ignores this if the client is offline, already reconnecting or
            // already connected.
            tryReconnectGame();
        }

    }

    void onBaseDataLoaded(GameEventArgs e)
    {
        // Model.init must come first, because it replaces serverVo and serverChannelVo, which
        // initUserInfo then fills. An empty loginString keeps the fresh defaults.
        Model.init();
        View.init();
        // 找main参数 如果沒有用默认的 有写入account数据Method
        if (string.Empty != Model.loginString)
        {
            initUserInfo ();
        }
        View.main.StartCoroutine(loadBase());

    }

    private void initUserInfo ()
    {
        // Two JSON layouts are read. Operator mode takes server id, ip and port from the nested
        // server block and uses openid as the account. Otherwise it uses the top-level ip and
        // port, platformParams.serverid and username. After the Clear call, slot 0 holds the only
        // server entry.
        NetworkParam netWebPara = JsonUtility.FromJson<NetworkParam>(Model.loginString);

        if (Constant.operateModel != (int)OperateEnum.NONE)
        {
            Model.serverVo.ClearServerInfoVo();
            Model.serverVo.AddServerInfoVo(0, netWebPara.server.server_id.ToString(), netWebPara.server.ip, netWebPara.server.port);

            string paramString = JsonUtility.ToJson(netWebPara.platformParams);
            Model.serverChannelVo.ChangeServerChannelVo(netWebPara.platformParams.openid, netWebPara.channel, paramString);

            Model.cm = netWebPara.platformParams.cm;
        }
        else
        {
            UserInfoPlat platformPara = netWebPara.platformParams;
            Model.serverVo.ClearServerInfoVo();
            Model.serverVo.AddServerInfoVo(0, platformPara.serverid.ToString(), netWebPara.ip, netWebPara.port);

            string paramString = JsonUtility.ToJson(platformPara);
            Model.serverChannelVo.ChangeServerChannelVo(platformPara.username, netWebPara.channel, paramString);

            Model.cm = platformPara.cm;
        }
        // Makes LoadUtils' notTrunk paths point at the configured location.
        LoadUtils.configUrl = netWebPara.configurl.ToString();
        UnityEngine.Debug.Log("执行数据录入");
    }

    void onConfigLoaded(GameEventArgs e)
    {
        loadData();
    }

    void onResouceUpdated(GameEventArgs e)
    {
        // The flag is set before data is reloaded, so the reload can see that resources changed.
        Model.resourceUpdated = true;
        loadData();
    }

    void onH5Logined(GameEventArgs e)
    {
        // Unlike WdLogined, an H5 login also starts the config load coroutine.
        StartCoroutine(ConfigLoad.load());
        logined = true;
    }

    void onWdLogined(GameEventArgs e)
    {
        logined = true;
    }

    void onOperateLogined(GameEventArgs e)
    {
        logined = true;
        loadData();
    }

    void loadData()
    {
        StartCoroutine(BaseData.init());
    }

    IEnumerator loadBase()
    {
        UnityEngine.Debug.Log("loadBase");
        // UI bundles load first. RedTipManager.initSet runs before Proxy.init, and
        // RedTipManager.init runs after it.
        yield return View.ui.loadAbd();
        RedTipManager.initSet();
        // Relations
        Proxy.init ();
        RedTipManager.init ();
        // If the version check fails, the login screen and game connect are skipped, but loadUI2
        // below still starts.
        if (View.netWebManager.CheckVersion())
        {
            yield return new WaitForSeconds(0.6f);

            // Operator mode skips manual entry: the login screen is shown and hidden, then the
            // game server is reconnected. Update then calls onConnectSuccess once the connection
            // comes up.
            if (Constant.operateModel != (int)OperateEnum.NONE)
            {
                View.ui.loadingView.hide();
                Proxy.inputIDProxy.show();
                Proxy.inputIDProxy.hide();
                NetManager.Instance.Close(ServerEnum.game);
                NetManager.Instance.Connect(ServerEnum.game);
            }
            else
            {
                Proxy.inputIDProxy.show();
                View.ui.loadingView.hide();
            }
        }
        View.main.StartCoroutine(View.ui.loadUI2());
    }

    public void showProjectTip()
    {
        // Shown only while cm is UNDER_AGE. Confirm opens the identity page, and the second
        // callback does nothing.
        if (Model.isShowTheCmPanel())
        {
            Proxy.errorcodeTipProxy.show(
                "您的账号已纳入防沉迷系统，请点击确定跳转页面填写身份信息！",
                delegate ()
                {
                    Proxy.projectTipProxy.show();
                },
                delegate ()
                {
                }
            );
        }
    }

    public void testWebSocket()
    {
    }
    public void offline(string error)
    {
		// Setting isOffline first stops tryReconnectGame and PreventAddiction's counting. Confirm
		// quits, then asks the hosting web page to run redirectPage.
		Model.isOffline = true;
        Proxy.errorcodeTipProxy.show(error, delegate () {
            Application.Quit();
            Application.ExternalCall("redirectPage");
        }, null);
    }

    public void tryEnterBattle()
    {
        // Close then Connect forces a fresh battle connection even if one is half open.
        NetManager.Instance.Close(ServerEnum.battle);
        NetManager.Instance.Connect(ServerEnum.battle);
        StartCoroutine(delayCheckEnterBattle());
    }

    IEnumerator delayCheckEnterBattle()
    {
        // Trace: wait 1 s, then retry and log at 1, 4 and 7 s, waiting 3 s after each. When
        // currentTime reaches 10 it exceeds 7 and the loop stops, giving at most three retries
        // over about 10 s.
        float currentTime = 1.0f;
        float intervalTime = 3.0f;
        yield return new WaitForSeconds(currentTime);
        while (!NetManager.Instance.isConnected(ServerEnum.battle))
        {
            NetManager.Instance.Close(ServerEnum.battle);
            NetManager.Instance.Connect(ServerEnum.battle);
            Constant.sendErrorLog(string.Format("匹配{0}秒后仍未进入战斗", currentTime));
            yield return new WaitForSeconds(intervalTime);
            currentTime += intervalTime;
            if (currentTime > 7)
            {
                break;
            }
        }
    }

    //游戏服
    public void tryReconnectGame()
    {
        // The isReconnect guard keeps a second reconnect coroutine from starting while one runs.
        if(!Model.isOffline && !Model.isReconnect && !NetManager.Instance.isConnected(ServerEnum.game))
        {
            UnityEngine.Debug.Log("游戏服重连开始");
            Model.isReconnect = true;
            NetManager.Instance.Close(ServerEnum.game);
            NetManager.Instance.Connect(ServerEnum.game);
            StartCoroutine(delayReconnectGame());
        }
    }

    IEnumerator delayReconnectGame()
    {
        // Trace: wait 3 s, then retry at 3, 6, 9 and 12 s. At 15 s the value passes 14, so the
        // client goes offline with error 10000 and clears isReconnect.
        Model.reconnectTime = 3.0f;
        float intervalTime = 3.0f;
        yield return new WaitForSeconds(Model.reconnectTime);
        while (!NetManager.Instance.isConnected(ServerEnum.game))
        {
            if (Model.reconnectTime > 14.0f)
            {
                UnityEngine.Debug.Log("游戏服重连失败，强行断线");
                View.main.offline(BaseData.ErrorBaseMap[10000].Text);
                Model.isReconnect = false;
                break;
            }
            UnityEngine.Debug.Log(string.Format("游戏服重连{0}秒后仍未成功", Model.reconnectTime));
            NetManager.Instance.Close(ServerEnum.game);
            NetManager.Instance.Connect(ServerEnum.game);
            yield return new WaitForSeconds(intervalTime);
            Model.reconnectTime += intervalTime;
        }
    }

    IEnumerator delayTiming()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            GameEventArgs args = new GameEventArgs(BaseEvent.Timing, null);
            Model.eventManager.dispatchEvent(args);
        }
    }

    public void setDesignContentScale()
    {
        UnityEngine.Debug.Log("setDesignContentScale");
        // The target is computed only while both cached sizes are zero. Later calls reuse the
        // cached result.
        if (scaleWidth == 0 && scaleHeight == 0)
        {
            int ncurrentW = UnityEngine.Screen.currentResolution.width;
            int ncurrentH = UnityEngine.Screen.currentResolution.height;
            int ndesignW = 1280;
            int ndesignH = 720;

            float fdesignRatio = ndesignW * 1.0f / ndesignH;
            float ncurRatio = ncurrentW * 1.0f / ncurrentH;

            // Keeps the 1280x720 design area and widens it to the screen's aspect. For a 2560x1080
            // screen the ratio is 2.370, so the width becomes floor(720*2.370) = 1706, giving
            // 1706x720. Since 1706/2560 < 1, the size is cached.
            if (fdesignRatio < ncurRatio)
            {
                ndesignW = Mathf.FloorToInt(ndesignH * ncurRatio);
            }
            else if (fdesignRatio > ncurRatio)
            {
                ndesignH = Mathf.FloorToInt(ndesignW / ncurRatio);
            }

            float fRatio = (ndesignW * 1.0f / ncurrentW);

            // A design width at or above the screen width leaves the cache at zero, so no
            // resolution is set.
            if (fRatio < 1.0f)
            {
                scaleWidth = ndesignW;
                scaleHeight = ndesignH;
            }
        }
      
        if (scaleWidth > 0 && scaleHeight > 0)
        {
            // The width is moved one pixel to the opposite parity: even widths go up and odd ones
            // go down. In the example above, 1706 becomes 1707.
            if (scaleWidth % 2 == 0)
            {
                scaleWidth++;
            }
            else
            {
                scaleWidth--;
            }
            Screen.SetResolution(scaleWidth, scaleHeight, true);
        }

    }


    void OnApplicationPause(bool paused)
    {
    }

    /// <summary>
    /// Cached target size from setDesignContentScale. Zero means it has not been computed or no
    /// downscale applies.
    /// </summary>
    private int scaleWidth = 0;
    private int scaleHeight = 0;
}
