/*
 * Keeps one shared network hub that sends requests to a game connection and a battle connection
 * and queues what comes back for a main loop to drain. Outgoing messages pass through
 * trySendMessage, which may hold them during reconnection, then realSendMessage stamps a sequence
 * number and SendMessage serializes with protobuf and picks a channel by message type. Received
 * data is deserialized by OnReceive, OnReceiveKcp or OnReceiveWS: non-frame messages go to
 * gameMsgQue, while BattleSync frames are timed and go to msgQue, or to tempMsgList while frame
 * delivery is paused. After a battle drop, update retries the connection, onBattleRelogin fetches
 * missed frames page by page, and updateSyncMsg replays the buffered ones. Serializable data
 * classes for server and platform settings follow.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.Collections;
using ProtoBuf;
using protocol;
using UnityEngine;
/// <summary>
/// Singleton reached through Instance; every method uses the one shared object, so all queues and
/// flags below are global to the client.
/// </summary>
public class NetManager
{
    private static NetManager _instance;

    // 以下client需要每次re新建
    private SocketClient gameSocketClient;
    private SocketClient battleSocketClient;
    private KcpClient kcpClient;
    /// <summary>
    /// Selects the battle transport: true uses kcpClient, false uses battleSocketClient. Connect,
    /// Close, isConnected, SendMessage, update and realReconBattleServer all branch on it.
    /// </summary>
    private bool KcpModel = true;
    /// <summary>
    /// Set by onBattleOffLine, cleared by Connect and at the end of updateSyncMsg; read by the
    /// receive handlers under lockObj2.
    /// </summary>
    public bool stopBattleMsg;//战斗模块中卡顿重连的时候用来缓存frame数据
    public bool battleOffLine;
    /// <summary>
    /// Seconds spent offline, counted by update and reset only when realReconBattleServer makes an
    /// attempt.
    /// </summary>
    private float battleOffLineTime;
    /// <summary>
    /// True right after a reconnect attempt, blocking another until battleOffLineTime reaches 4 s;
    /// onBattleRelogin clears it.
    /// </summary>
    public bool hasReconFlag;
    /// <summary>
    /// Battle frame queue: each BattleSync is followed by an empty Message as a separator. Written
    /// under lockObj.
    /// </summary>
    private Queue<Message> msgQue;

    /// <summary>
    /// Every received message except BattleSync, locked on the queue object itself by each receive
    /// handler.
    /// </summary>
    private Queue<Message> gameMsgQue;
    private List<Message> tempMsgList;
    /// <summary>
    /// Frame position sent with each BattleFrameListRqst page; moves to one past the last frame
    /// accepted.
    /// </summary>
    public int tempFrameFlag;
    /// <summary>
    /// Set to true on both connect success and failure, so it signals that the state changed, not
    /// that the connection works.
    /// </summary>
    public bool gameServerConnectChanged;
    public bool battleServerConnectChanged;
    public bool isOfflineChanged;
    /// <summary>
    /// Seconds since the last BattleHeartbeat, counted only while the battle connection is up.
    /// </summary>
    private float heartTime;
    public long curRecvTime;
    /// <summary>
    /// Arrival time in milliseconds of the previous BattleSync; 0 means no baseline yet, so the
    /// next frame only records a time.
    /// </summary>
    public long oldRecvTime;
    /// <summary>
    /// FrameId that must come next for a frame to be queued; frames with any other id are skipped
    /// during recovery and replay.
    /// </summary>
    public int nextReqFrame;
    /// <summary>
    /// Largest gap between BattleSync arrivals seen, in milliseconds; starts at 30 and only grows.
    /// </summary>
    public long showDelayTime = 30L;

    /// <summary>
    /// lockObj guards msgQue; lockObj2 guards stopBattleMsg and tempMsgList. Receive handlers take
    /// lockObj2 then lockObj, and any new code taking both should keep that order.
    /// </summary>
    public static object lockObj = new object();
    public static object lockObj2 = new object();

    // 以下存储每次请求数据
    private Dictionary<MSG, Message> type2RqstMessage = new Dictionary<MSG, Message>();

    // 需要过滤的msg
    private List<MSG> filterMsgList = new List<MSG>()
    {
        MSG.Heartbeat,
        MSG.BattleHeartbeat,
        MSG.OnlineDuration
    };

    /// <summary>
    /// Types listed here get no sequence number, no isVerify flag and a CRC of 0 when sent.
    /// </summary>
    public List<MSG> notSecretMsgList = new List<MSG>()
    {
        MSG.Heartbeat,
        MSG.BattleHeartbeat,
        MSG.BattleSync,
        MSG.BattleDelay,
        MSG.ChatPrivateRecentList,
        MSG.RecentContactList,
        MSG.ChatList
    };

    /// <summary>
    /// Messages held by trySendMessage until sendOfflineTempMessage sends them in arrival order.
    /// </summary>
    private Queue<Message> offlineTempMsgQue = new Queue<Message>();


    /// <summary>
    /// Creates the instance on first access and runs Init, so the three queues exist before any
    /// caller sees the object.
    /// </summary>
    public static NetManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NetManager();
                _instance.Init();
            }
            return _instance;
        }
    }

    public Queue<Message> MsgQue
    {
        get { return msgQue; }
    }

    public Queue<Message> GameMsgQue
    {
        get { return gameMsgQue; }
    }

    public List<Message> TempMsgList
    {
        get { return tempMsgList; }
    }

    /// <summary>
    /// The queues are created here and not at declaration, so they are null on an instance built
    /// without going through Instance.
    /// </summary>
    private void Init()
    {
        msgQue = new Queue<Message>();
        gameMsgQue = new Queue<Message>();
        tempMsgList = new List<Message>();
    }

    #region 网络连接相关

    public void onConnectSuccess(ServerEnum serverEnum)
    {
        if (serverEnum == ServerEnum.game)
        {
            gameServerConnectChanged = true;
        }
        else if (serverEnum == ServerEnum.battle)
        {
            battleServerConnectChanged = true;
        }
    }

    /// <summary>
    /// Matches by reference. With no argument, null equals a null gameSocketClient, so the game
    /// flag is set when no game client exists.
    /// </summary>
    public void onConnectSuccess(SocketClient socketClient=null)
    {

        if (socketClient == gameSocketClient)
        {
            gameServerConnectChanged = true;
        }
        else if (socketClient == battleSocketClient)
        {
            battleServerConnectChanged = true;
        }

    }

    /// <summary>
    /// Only the game flag reacts; a failed battle connect reported by enum changes nothing.
    /// </summary>
    public void onConnectFail(ServerEnum serverEnum)
    {
        if (serverEnum == ServerEnum.game)
        {
            gameServerConnectChanged = true;
        }
    }

    public void onConnectFail(SocketClient socketClient)
    {
        if (socketClient == gameSocketClient)
        {
            gameServerConnectChanged = true;
        }
        else if (socketClient == battleSocketClient)
        {
            battleServerConnectChanged = true;
        }

    }
    /// <summary>
    /// With KCP, "connected" only means a kcpClient object exists, since Close nulls it. Any enum
    /// value other than game or battle returns false.
    /// </summary>
    public bool isConnected(ServerEnum serverEnum)
    {
        SocketClient socket = null;
        if (serverEnum == ServerEnum.game)
        {
            socket = gameSocketClient;
        }
        else if (serverEnum == ServerEnum.battle)
        {
            if (KcpModel)
            {
                return kcpClient != null;
            }
            else
            {
                socket = battleSocketClient;
            }
        }
        return socket != null && socket.isConnected();
    }
    /// <summary>
    /// Game: builds a new SocketClient and starts connecting; success or failure arrives through
    /// the onConnect callbacks. Battle: resets frame buffering, closes any previous battle
    /// connection, then reconnects.
    /// </summary>
    public void Connect(ServerEnum serverEnum)
    {
        string ip = string.Empty;
        int port = 0;
        switch (serverEnum)
        {
            case ServerEnum.game:
                ip = Constant.GameServerIp;
                port = Constant.GameServerPort;
                gameSocketClient = new SocketClient();
                gameSocketClient.SendConnect(ip, port);
                break;
            case ServerEnum.battle:
                stopBattleMsg = false;
                ip = Constant.BattleServerIp;
                port = Constant.BattleServerPort;
                // Close must run before the new client is made, because in KCP mode it clears
                // battleServerConnectChanged, which the next lines set again.
                Close(ServerEnum.battle);
                if (KcpModel)
                {
                    kcpClient = new KcpClient(ms => {
                        OnReceiveKcp(ms);
                    });
                    kcpClient.Connect(ip, port);
                    // KCP mode raises the change flag right away; the socket path relies on
                    // onConnectSuccess to set it.
                    battleServerConnectChanged = true;
                }
                else
                {
                    battleSocketClient = new SocketClient();
                    battleSocketClient.SendConnect(ip, port);
                }
                    // Before the game has started, the frame counters restart at 0 and frames left
                    // in msgQue are dropped so a new battle begins clean.
                    if (!AppDelegate.gameStart)
                    {
                        AppDelegate.curFrame = 0;
                        AppDelegate.curMainFrame = 0;
                        Instance.MsgQue.Clear();
                    }
                break;
        }
    }

    /// <summary>
    /// Closes the chosen connection and nulls its field, which is what isConnected checks
    /// afterwards.
    /// </summary>
    public void Close(ServerEnum serverEnum)
    {
        switch (serverEnum)
        {
            case ServerEnum.game:
                if (gameSocketClient != null)
                {
                    gameSocketClient.Close();
                }
                gameSocketClient = null;
                break;
            case ServerEnum.battle:
                if (KcpModel)
                {
                    if (kcpClient != null)
                    {
                        kcpClient.Close();
                    }
                     kcpClient = null;
                    battleServerConnectChanged = false;
                }
                else
                {
                    if (battleSocketClient != null)
                    {
                        battleSocketClient.Close();
                    }
                    battleSocketClient = null;
                }


                break;
        }
    }
    #endregion

    #region 与web服务器的交互
    /// <summary>
    /// Main entry for sending.
    /// </summary>
    public void trySendMessage(Message msg)
    {
        // During reconnection every message but Login is held and sent later in order by
        // sendOfflineTempMessage, so Login can go out first; a ClientError is held until logged in.
        if (msg.type != MSG.Login && (Model.isReconnect || msg.type == MSG.ClientError && !Model.userLogined))
        {
            offlineTempMsgQue.Enqueue(msg);
        }
        else
        {
            realSendMessage(msg);
        }
    }
    /// <summary>
    /// Takes a snapshot and clears the queue before sending, so the held messages go out once, in
    /// the order they were held; null entries are skipped.
    /// </summary>
    public void sendOfflineTempMessage()
    {
        Message[] offlineMessage = offlineTempMsgQue.ToArray();
        offlineTempMsgQue.Clear();

        for (int i = 0; i < offlineMessage.Length; i++)
        {
            Message msg = offlineMessage[i];
            if (msg != null)
            {
                realSendMessage(msg);
            }
        }
    }
    /// <summary>
    /// Each verified message gets the next global sequence, e.g. cSeq 41 becomes 42 and msg.seq is
    /// 42. Types in notSecretMsgList keep their seq untouched.
    /// </summary>
    private void realSendMessage(Message msg)
    {
        if (!notSecretMsgList.Contains(msg.type))
        {
            BaseRqst.cSeq++;
            msg.seq = BaseRqst.cSeq;
            msg.isVerify = true;
        }

        logMessage("r", msg);
        SendMessage(msg);
    }
    /// <summary>
    /// Public path that skips the hold queue and sequence stamping. Types 1000 to 2000 inclusive go
    /// to the battle channel, e.g. 1500 goes to battle while 999 and 2001 go to the game socket.
    /// </summary>
    public void SendMessage(Message msg)
    {
        if (type2RqstMessage.ContainsKey(msg.type))
        {
            type2RqstMessage[msg.type] = msg;
        }
        else
        {
            type2RqstMessage.Add(msg.type, msg);
        }

        MemoryStream ms = new MemoryStream();
        Serializer.Serialize(ms, msg);

        byte[] buffer = ms.ToArray();

        int msgType = (int)msg.type;
        // On the battle socket path the second argument is 0 whatever the CRC; only KCP and the
        // game socket receive the computed value.
        if (msgType >= 1000 && msgType <= 2000)
        {
            uint crc = 0;
            if (!notSecretMsgList.Contains(msg.type))
                crc = CRCUtil.GetCrc32(buffer);
            if(KcpModel)
                kcpClient.Send(buffer,crc);
            else
                battleSocketClient.SendMessage(buffer, 0);
        }
        else
        {
            uint crc = 0;
            if (!notSecretMsgList.Contains(msg.type))
                crc = CRCUtil.GetCrc32(buffer);
            gameSocketClient.SendMessage(buffer, crc);
        }

        ms.Close();
    }
    #endregion

    #region 与游戏服务器交互
    /// <summary>
    /// Returns the last message sent of that type, or null if none was sent since start.
    /// </summary>
    public Message getRqstMessage(MSG msgType)
    {
        return type2RqstMessage.ContainsKey(msgType) ? type2RqstMessage[msgType] : null;
    }

    /// <summary>
    /// A DateTime tick is 100 ns, so 10,000 ticks make one millisecond: 25,000,000 ticks give 2,500
    /// ms.
    /// </summary>
    public static long TickToMilliSec(long tick)
    {
        return tick / 10000L;
    }
   
    /// <summary>
    /// Parses the whole byte array as one Message. A parse error is logged and the data dropped;
    /// the stream is closed either way.
    /// </summary>
    public void OnReceive(byte[] bytes)
    {
        MemoryStream ms = null;
        ms = new MemoryStream(bytes);
        try
        {
            Message msg = Serializer.Deserialize<Message>(ms);

            if (msg.type != MSG.BattleSync)
            {
                logMessage("s", msg);
                lock (Instance.GameMsgQue)
                {
                    gameMsgQue.Enqueue(msg);
                }
            }
            else
            {
                // The first frame only sets the baseline; timing stats begin with the second
                // frame.
                if (oldRecvTime == 0)
                {
                    oldRecvTime = TickToMilliSec(DateTime.Now.Ticks);
                }
                else
                {
                    curRecvTime = TickToMilliSec(DateTime.Now.Ticks);
                    long delayTime = curRecvTime - oldRecvTime;
                    // delayTj counts frames in buckets: [0] every timed frame, [1] 60–99 ms, [2]
                    // 100–199 ms, [3] 200 ms or more. A 150 ms gap adds to [0] and [2]; a 40 ms
                    // gap only to [0].
                    if (SingtonMgr.gameManager.delayTj != null)
                    {
                        SingtonMgr.gameManager.delayTj[0]++;
                        if (delayTime >= 200)
                        {
                            SingtonMgr.gameManager.delayTj[3]++;
                        }
                        else if (delayTime >= 100)
                        {
                            SingtonMgr.gameManager.delayTj[2]++;
                        }
                        else if (delayTime >= 60)
                        {
                            SingtonMgr.gameManager.delayTj[1]++;
                        }
                    }
                    if (delayTime > showDelayTime)
                    {
                        showDelayTime = delayTime;
                    }
                    oldRecvTime = curRecvTime;
                }
                // While stopBattleMsg is set, frames go to tempMsgList under lockObj2 instead of
                // msgQue, so the main loop does not run frames received after a gap until the
                // missing ones have been fetched. The flag is read under that lock, which
                // updateSyncMsg replays, clears and resets it under.
                lock (lockObj2)
                {
                    if (stopBattleMsg)
                    {
                        tempMsgList.Add(msg);
                    }
                    else
                    {
                        lock (lockObj)
                        {
                            msgQue.Enqueue(msg);
                            // The empty Message marks the end of one frame in msgQue; every path
                            // that queues a frame adds one.
                            Message splitMsg = new Message();
                            msgQue.Enqueue(splitMsg);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }

        ms.Close();
    }
    /// <summary>
    /// Only for test users. Logs every type outside filterMsgList, and filtered types too when the
    /// response carries an error code. "r" marks sent, "s" received.
    /// </summary>
    public void logMessage(string msgType, Message msg)
    {
        if (Model.userVo.isTestUser)
        {

            if (filterMsgList.IndexOf(msg.type) == -1 || msg.response != null && !string.IsNullOrEmpty(msg.response.errcode))
            {
                Debug.Log(string.Format("{0}   {1}  {2}", DateTime.Now, msgType, Utils.getProtoMessageData(msg)));
            }
        }
    }
    /// <summary>
    /// Same steps as OnReceive, but reads the stream handed over by the KcpClient callback from its
    /// current position.
    /// </summary>
    public void OnReceiveKcp(MemoryStream ms)
    {
        try
        {
            Message msg = Serializer.Deserialize<Message>(ms);

            if (msg.type != MSG.BattleSync)
            {
                logMessage("s", msg);
                lock (Instance.GameMsgQue)
                {
                    gameMsgQue.Enqueue(msg);
                }
            }
            else
            {
                if (oldRecvTime == 0)
                {
                    oldRecvTime = TickToMilliSec(DateTime.Now.Ticks);
                }
                else
                {
                    curRecvTime = TickToMilliSec(DateTime.Now.Ticks);
                    long delayTime = curRecvTime - oldRecvTime;
                    if (SingtonMgr.gameManager.delayTj != null)
                    {
                        SingtonMgr.gameManager.delayTj[0]++;
                        if (delayTime >= 200)
                        {
                            SingtonMgr.gameManager.delayTj[3]++;
                        }
                        else if (delayTime >= 100)
                        {
                            SingtonMgr.gameManager.delayTj[2]++;
                        }
                        else if (delayTime >= 60)
                        {
                            SingtonMgr.gameManager.delayTj[1]++;
                        }
                    }
                    if (delayTime > showDelayTime)
                    {
                        showDelayTime = delayTime;
                    }
                    oldRecvTime = curRecvTime;
                }
                lock (lockObj2)
                {
                    if (stopBattleMsg)
                    {
                        tempMsgList.Add(msg);
                    }
                    else
                    {
                        lock (lockObj)
                        {
                            msgQue.Enqueue(msg);
                            Message splitMsg = new Message();
                            msgQue.Enqueue(splitMsg);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }

        ms.Close();
    }
    /// <summary>
    /// Same steps as OnReceive; serverType is appended to the log tag to show which server sent the
    /// message.
    /// </summary>
    public void OnReceiveWS(MemoryStream ms,string serverType)
    {
        try
        {
            Message msg = Serializer.Deserialize<Message>(ms);

            if (msg.type != MSG.BattleSync)
            {
                logMessage("s  " + serverType, msg);
                lock (Instance.GameMsgQue)
                {
                    gameMsgQue.Enqueue(msg);
                }
            }
            else
            {
                if (oldRecvTime == 0)
                {
                    oldRecvTime = TickToMilliSec(DateTime.Now.Ticks);
                }
                else
                {
                    curRecvTime = TickToMilliSec(DateTime.Now.Ticks);
                    long delayTime = curRecvTime - oldRecvTime;
                    if (SingtonMgr.gameManager.delayTj != null)
                    {
                        SingtonMgr.gameManager.delayTj[0]++;
                        if (delayTime >= 200)
                        {
                            SingtonMgr.gameManager.delayTj[3]++;
                        }
                        else if (delayTime >= 100)
                        {
                            SingtonMgr.gameManager.delayTj[2]++;
                        }
                        else if (delayTime >= 60)
                        {
                            SingtonMgr.gameManager.delayTj[1]++;
                        }
                    }
                    if (delayTime > showDelayTime)
                    {
                        showDelayTime = delayTime;
                    }
                    oldRecvTime = curRecvTime;
                }
                lock (lockObj2)
                {
                    if (stopBattleMsg)
                    {
                        tempMsgList.Add(msg);
                    }
                    else
                    {
                        lock (lockObj)
                        {
                            msgQue.Enqueue(msg);
                            Message splitMsg = new Message();
                            msgQue.Enqueue(splitMsg);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
        ms.Close();
    }
   
    /// <summary>
    /// Only a drop of the current game socket starts recovery; other sockets are ignored.
    /// </summary>
    public void onOffline(SocketClient socketClient) {
        if (socketClient == gameSocketClient)
        {
            tryReconnect();
        }
    }

    public void onOffline(ServerEnum serverEnum)
    {
        if (serverEnum == ServerEnum.game)
        {
            tryReconnect();

        }
    }
    /// <summary>
    /// Raises isOfflineChanged once; while Model.isReconnect is set, further drops do not raise it
    /// again.
    /// </summary>
    private void tryReconnect() {
        if (!Model.isReconnect)
        {
            isOfflineChanged = true;
        }
    }

    /// <summary>
    /// Skips the first two bytes of the buffer and parses the rest as a Message.
    /// </summary>
    public void seekReceiveWS(byte[] buffer,string serverType)
    {
        MemoryStream ms = new MemoryStream(buffer);
        ms.Seek(2, SeekOrigin.Begin);
        Instance.OnReceiveWS(ms,serverType);
    }
    #endregion

    /// <summary>
    /// Call once per frame with elapsed seconds: pumps the KCP client, sends a BattleHeartbeat
    /// every 5 s of connected time, and drives battle reconnect retries.
    /// </summary>
    public void update(float deltTime)
    {
        if (isConnected(ServerEnum.battle))
        {
            if (KcpModel)
            {
                kcpClient.Update();
            }
            heartTime += deltTime;
            if (heartTime >= 5f)
            {
                BaseRqst batHbRqst = new BaseRqst(MSG.BattleHeartbeat);
                batHbRqst.send();
                heartTime = 0;
            }
        }
        if (battleOffLine)
        {
            battleOffLineTime += deltTime;
            // Timing: first attempt at 3 s offline, which resets the timer and sets hasReconFlag;
            // at 4 s the flag clears, and at the next call the timer is still ≥ 3, so another
            // attempt follows about every 4 s until onBattleRelogin clears battleOffLine.
            if (battleOffLineTime >= 3f && battleOffLine&&!hasReconFlag)
            {
                realReconBattleServer();
            }
            else if (battleOffLineTime >= 4f)
            {
                hasReconFlag = false;
            }
        }
    }
    /// <summary>
    /// The battleOffLine guard means repeated drop reports send one relogin request. Setting
    /// stopBattleMsg diverts arriving frames into tempMsgList.
    /// </summary>
    public void onBattleOffLine()
    {
        if (!battleOffLine)
        {
            battleOffLine = true;
            stopBattleMsg = true;
            BattleReLoginRqst bRqst = new BattleReLoginRqst(Model.battleVo.battleId);
            bRqst.send();
        }
    }
    /// <summary>
    /// Example: curMainFrame 120 gives nextReqFrame 121 and tempFrameFlag 120, sent with 100 in the
    /// first BattleFrameListRqst. msgQue is emptied so unplayed frames are replaced by the fetched
    /// ones.
    /// </summary>
    public void onBattleRelogin()
    {
        battleOffLine = false;
        hasReconFlag = false;
        nextReqFrame = AppDelegate.curMainFrame + 1;
        tempFrameFlag = AppDelegate.curMainFrame;
        msgQue.Clear();
        BattleFrameListRqst bRqst = new BattleFrameListRqst(Model.battleVo.battleId, tempFrameFlag,100);
        bRqst.send();
        AppDelegate.isReNet = 2;
    }
    /// <summary>
    /// Accepts a frame only if its id equals nextReqFrame. With nextReqFrame 121 and a page of 120,
    /// 121, 122: 120 is skipped, 121 and 122 are queued, and both counters end at 123. Requests
    /// more pages until isEnd, then replays buffered frames.
    /// </summary>
    public void onBattleFrameList(GameEventArgs e)
    {
        BattleFrameListResponse bRespose = (e.data as Message).response.battleFrameListResponse;
        lock (lockObj)
        {
            for (int i = 0; i < bRespose.frameList.Count; i++)
            {
                if (nextReqFrame == bRespose.frameList[i].FrameId)
                {
                    Message msg = new Message();
                    msg.type = MSG.BattleSync;
                    msg.response = new Response();
                    msg.response.battleSyncResponse = bRespose.frameList[i];
                    msgQue.Enqueue(msg);
                    Message splitMsg = new Message();
                    msgQue.Enqueue(splitMsg);
                    tempFrameFlag = bRespose.frameList[i].FrameId + 1;
                    nextReqFrame++;
                }
            }
        }
        if (!bRespose.isEnd)
        {
            BattleFrameListRqst bRqst = new BattleFrameListRqst(Model.battleVo.battleId, tempFrameFlag,100);
            bRqst.send();

        }
        else
        {
            updateSyncMsg();
        }
    }
    //执行已经收到的sync消息
    public void updateSyncMsg()
    {
        lock (lockObj2)
        {
            lock (lockObj2)
            {
                // One pass in buffer order. With nextReqFrame 123 and buffered 121, 122, 123, 124,
                // the first two are passed over as already fetched, 123 and 124 are queued and
                // nextReqFrame ends at 125.
                for (int j = 0; j < tempMsgList.Count; j++)
                {
                    if (nextReqFrame == tempMsgList[j].response.battleSyncResponse.FrameId)
                    {
                        msgQue.Enqueue(tempMsgList[j]);
                        Message msg = new Message();
                        msgQue.Enqueue(msg);
                        nextReqFrame = tempMsgList[j].response.battleSyncResponse.FrameId + 1;
                    }
                }
                // Clearing and re-enabling live delivery must come after replay, otherwise new sync
                // frames would go to msgQue ahead of buffered ones, and inside the lock, so a frame
                // buffered after the replay is not cleared unplayed.
                tempMsgList.Clear();
                stopBattleMsg = false;
            }
        }
    }


    /// <summary>
    /// Unlike Connect, this leaves stopBattleMsg set, so frames keep buffering until the frame list
    /// replay finishes; it also restarts the offline timer and blocks the next attempt through
    /// hasReconFlag.
    /// </summary>
    public void realReconBattleServer()
    {
        Debug.Log("realReconBattleServer");
        battleOffLineTime = 0;
        hasReconFlag = true;
        Close(ServerEnum.battle);
        if (KcpModel)
        {
            kcpClient = new KcpClient(ms => {
                OnReceiveKcp(ms);
            });
            kcpClient.Connect(Constant.BattleServerIp, Constant.BattleServerPort);
            battleServerConnectChanged = true;
        }
        else
        {
            battleSocketClient = new SocketClient();
            battleSocketClient.SendConnect(Constant.BattleServerIp, Constant.BattleServerPort);
        }
    }
}
/// <summary>
/// Serializable plain data holders with public fields and no behavior.
/// </summary>
[Serializable]
public class NetworkParam
{
    public int banshu;
    public int channel;
    public string configurl;
    public UserInfoPlat platformParams;
    public string version;
    public GxInfo gx;
    public ServerCell server;
    public string ip;
    public int port;
}
[Serializable]
public class UserInfoPlat
{
    public int time;
    public int cm;
    public string flag;
    public int blue_vip_level;
    public int blue_vip_type;
    public bool is_blue_year_vip;
    public string openid;
    public string username;
    public string site;
    public string serverid;
    public string account;
}

/// <summary>
/// Holds a server list and the last server value.
/// </summary>
[Serializable]
public class ServerParam
{
    public int last_server;
    public ServerCell[] server_list;
}
/// <summary>
/// One server entry; the same type appears as NetworkParam.server.
/// </summary>
[Serializable]
public class ServerCell
{
    public string fix_begin;
    public string fix_end;
    public string ip;
    public int port;
    public int is_open;
    public string name;
    public int server_id;
    public int recommend;
    public bool has_role;
    public int stat;

}
/// <summary>
/// Serializable holder with an Id, a Text and a CTime string.
/// </summary>
[Serializable]
public class GxInfo
{
    public int Id;
    public string Text;
    public string CTime;
}
