/*
 * Pumps game messages from NetManager's shared queue to listeners once per frame, and builds
 * outgoing battle-sync requests. Once init has started the coroutine, each frame it locks
 * NetManager.Instance.GameMsgQue, snapshots and clears it, and raises each message as an event
 * named after its MSG type. A response with an error code is shown as a tip or a forced offline
 * instead, and reaches listeners only if its type is in errorDispatchList. battleSyncRequest fills
 * a BattleMsg from the hero's current state and either sends it or hands it straight to
 * HeroManger; incoming BattleSync responses reach HeroManger through handleOneMsg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using protocol;
using UnityEngine;

public class MsgManager : EventDispatcher
{
    private static MsgManager _instance;
    /// <summary>
    /// Set by init; while it is null, the dispatch coroutine has not been started.
    /// </summary>
    private MonoBehaviour monoBehaviour;

    private List<int> offlineErrorList = new List<int> { 227, 228, 229, 240, 106, 103, 108, 325, 104, 326 }; //该列表中返回错误码时通知客户端需要强制下线处理

    //错误码需要进行协议消息发送的列表 ，当服务器返回该列表中的错误码时  发 MSG.BattleReLogin 消息
    private List<MSG> errorDispatchList = new List<MSG> { MSG.BattleReLogin };

    public Dictionary<int, Message> ReqMessage = new Dictionary<int, Message>();

    public MsgManager()
    {
    }

    public static MsgManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MsgManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Starts loopDispatchMsg only on the first call; later calls just replace the stored
    /// reference, so the coroutine stays tied to the first MonoBehaviour.
    /// </summary>
    public void init(MonoBehaviour monoBehaviour)
    {
        if (this.monoBehaviour == null)
        {
            monoBehaviour.StartCoroutine(loopDispatchMsg());
        }
        this.monoBehaviour = monoBehaviour;
    }

    IEnumerator loopDispatchMsg()
    {
        while (true)
        {
            // Yielding first limits dispatch to once per frame, on the thread that runs the
            // coroutine.
            yield return null;
            // The queue object itself is the lock, and dispatchAllEvent runs inside it, so every
            // handler executes while the lock is held.
            lock (NetManager.Instance.GameMsgQue)
            {
                if (NetManager.Instance.GameMsgQue.Count > 0)
                {
                    dispatchAllEvent();
                }
            }
        }
    }

    private void dispatchAllEvent()
    {
        // Copying before clearing gives the handlers a fixed batch in arrival order; anything
        // enqueued during dispatch waits for the next frame.
        Message[] msgs = NetManager.Instance.GameMsgQue.ToArray();
        NetManager.Instance.GameMsgQue.Clear();
        Message msg = null;
        for (int i = 0; i < msgs.Length; i++)
        {
            // Each message has its own try, so an exception from parsing or from a handler is
            // logged below and the remaining messages are still dispatched.
            try
            {
                msg = msgs[i];
                if (msg == null)
                {
                    Debug.LogError("msg is null");
                }

                if (msg.response != null && !string.IsNullOrEmpty(msg.response.errcode))
                {
                    // A non-numeric errcode makes int.Parse throw, and the catch drops that
                    // message. Example: errcode "228" parses to 228, which is in offlineErrorList,
                    // so offline gets the ErrorBaseMap text, or the unknown-error text with 228 if
                    // there is no entry.
                    int errorCode = int.Parse(msg.response.errcode);
                    string errorMsg = BaseData.ErrorBaseMap.ContainsKey(errorCode) ? BaseData.ErrorBaseMap[errorCode].Text : string.Format("未知错误[错误码:{0}]", errorCode);
                    if (offlineErrorList.Contains(errorCode))
                    {
                        View.main.offline(errorMsg);
                    }
                    else
                    {
                        Proxy.errorcodeTipProxy.show(errorMsg, null, null);
                    }
                    // Error responses reach ordinary listeners only for types in
                    // errorDispatchList; all others are consumed here.
                    if (errorDispatchList.Contains(msg.type))
                    {
                        dispatchEvent(new GameEventArgs(msg.type.ToString(), msg));
                    }
                    if (errorCode == 3000)//重复登陆
                    {
                        Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.errorCode3000, null));
                    }
                    continue;
                }
                dispatchEvent(new GameEventArgs(msg.type.ToString(), msg));
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    Debug.LogError(e.Message + "\n" + e.StackTrace);
                }
            }
        }
    }

    /// <summary>
    /// Listeners are keyed by the MSG name as a string, the same key dispatchAllEvent builds, so
    /// both overloads address the same listeners.
    /// </summary>
    public void addEventListener(MSG msgType, GluffyEvent handler, int priority = 0)
    {
        addEventListener(msgType.ToString(), handler, priority);
    }

    public void removeEventListener(MSG msgType, GluffyEvent handler)
    {
        this.removeEventListener(msgType.ToString(), handler);
    }

    /// <summary>
    /// Wraps one prebuilt BattleMsg under Constant.UId for the battle in Model.battleVo, and always
    /// sends it, with no local AI/JUJI path.
    /// </summary>
    public void sendBattleSync(BattleMsg bMsg)
    {
        Message msg = new Message();
        msg.type = MSG.BattleSync;
        msg.uid = Constant.UId;
        Request request = new Request();
        BattleSyncRequest battleSyncRequest = new BattleSyncRequest();
        battleSyncRequest.battleId = Model.battleVo.battleId;
        battleSyncRequest.msgs.Add(bMsg);
        request.battleSyncRequest = battleSyncRequest;
        msg.request = request;
        NetManager.Instance.SendMessage(msg);
    }

    public void send(string uid, string ctrl, int val = -1, int crit = -1, string kUid = "")
    {
        // A non-numeric ctrl throws FormatException to the caller before anything is built.
        battleSyncRequest(uid, int.Parse(ctrl), val, crit, kUid);
    }

    /// <summary>
    /// 向服务器发送满足指定条件的指令
    /// </summary>
    /// <param name="uid">玩家的UID</param>
    /// <param name="ctrl">指令编号</param>
    /// <param name="val">挂钩属性有关的值（boom等）</param>
    /// <param name="crit">暴击态</param>
    /// <param name="kUid">击杀者的UID</param>
    public void battleSyncRequest(string uid, int ctrl, int val = -1, int crit = -1, string kUid = "")
    {
        BattleMsg bMsg = new BattleMsg();
        HeroController hctl = HeroManger.Instance.getHeroById(uid);
        if (hctl != null)
        {
            bMsg.uid = uid;
            bMsg.ctrl = ctrl;
            // Position, direction and delayTime are read from the controller at call time.
            bMsg.posX = hctl.MBody.Pos.x;
            bMsg.posy = hctl.MBody.Pos.y;
            bMsg.aDeg = hctl.delayTime;
            bMsg.dir = hctl.nowDirection;
            // Only positive values are copied, so the -1 defaults and zero leave these BattleMsg
            // fields as constructed.
            if (val > 0)
            {
                bMsg.val = val;
            }
            if (crit > 0)
            {
                bMsg.crit = crit;
            }
            if (kUid != string.Empty)
            {
                bMsg.kUid = kUid;
            }
        }
        else
        {
            // Without a controller, nothing is sent or dispatched.
            bMsg.uid = uid;
            Debug.Log("找不到battleSyncRequest-hero");
            return;
        }

        #region 训练模式 AI模式
        // AI heroes and JUJI mode skip the server and pass the message to the same
        // HeroManger.dispatchMsg that battleSyncResponse uses, with the frame id fixed at 1.
        if (hctl.aiModel || Constant.GameModel == (int)GameModel.JUJI)
        {
            HeroManger.Instance.dispatchMsg(bMsg, 1);
            return;
        }
        #endregion

        Message msg = new Message();
        msg.type = MSG.BattleSync;
        msg.uid = uid;
        Request request = new Request();
        BattleSyncRequest battleSyncRequest = new BattleSyncRequest();
        battleSyncRequest.battleId = Model.battleVo.battleId;
        battleSyncRequest.msgs.Add(bMsg);
        request.battleSyncRequest = battleSyncRequest;
        msg.request = request;
        NetManager.Instance.SendMessage(msg);
    }

    public void handleOneMsg(Message msg)
    {
        // Only BattleSync is handled; every other type is silently ignored.
        switch (msg.type)
        {
            //战斗数据同步
            case MSG.BattleSync:
                battleSyncResponse(msg);
                break;
            default:
                break;
        }
    }

    public void battleSyncResponse(Message msg)
    {
        for (int i = 0; i < msg.response.battleSyncResponse.msgs.Count; i++)
        {
            BattleMsg battleMsg = msg.response.battleSyncResponse.msgs[i];
            // Entries with ctrl 0 never reach HeroManger; every other entry is passed on with the
            // response's FrameId.
            if (battleMsg.ctrl == 0)
            {
                continue;
            }
            HeroManger.Instance.dispatchMsg(battleMsg, msg.response.battleSyncResponse.FrameId);
        }
    }

}
