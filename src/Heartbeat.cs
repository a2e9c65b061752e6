/*
 * Sends heartbeat requests while the user is logged in and online, and tracks the time since the
 * last login or heartbeat reply. onHeartbeat also stores the server's time. clientTime is reset
 * only on those two events, not when a request is sent. So once dtime reaches 6, a request goes
 * out every frame until a reply arrives.
 */
using UnityEngine;
using protocol;

public class Heartbeat : MonoBehaviour
{
	/// <summary>
	/// Starts at 0, so the first reconnect attempt is not held back.
	/// </summary>
	private long battleReconnectTime = 0;
	
	void Update()
	{
		if(Model.userLogined && !Model.isOffline)
		{
			updateHeartBeat();
		}
	}
	
	void Start()
	{
		MsgManager.Instance.addEventListener(MSG.Login, new VelvitroEvent(onLogin));
		MsgManager.Instance.addEventListener(MSG.Heartbeat, new VelvitroEvent(onHeartbeat));
	}
		
	private void onLogin(GameEventArgs e)
	{
		sendHeartbeatRqst();
		Model.clientTime = Proxy.timeProxy.getTimestamp(System.DateTime.Now);
	}
	
	private void onHeartbeat(GameEventArgs e)
	{
		Message msg = e.data as Message;
		HeartbeatResponse rsp  = msg.response.heartbeatResponse;
		Model.serverTime = rsp.now;
		Model.clientTime = Proxy.timeProxy.getTimestamp(System.DateTime.Now);
	}
	
	private void updateHeartBeat()
	{
		long dtime = Proxy.timeProxy.getTimestamp(System.DateTime.Now) - Model.clientTime;
		
		if(dtime >= 6)
		{
			sendHeartbeatRqst();
		}
		
		// Past 20 the offline flag is set each frame. During a game, the battle link is closed and
		// reopened while it reports not connected, at most once every 20 seconds.
		if(dtime >= 20)
		{
			NetManager.Instance.isOfflineChanged = true;
			if(AppDelegate.gameStart && !NetManager.Instance.isConnected(ServerEnum.battle)
				&& Proxy.timeProxy.getTimestamp(System.DateTime.Now) - battleReconnectTime >= 20)
			{
				battleReconnectTime = Proxy.timeProxy.getTimestamp(System.DateTime.Now);
				NetManager.Instance.Close(ServerEnum.battle);
				NetManager.Instance.Connect(ServerEnum.battle);
			}
		}
	}
	
	private void sendHeartbeatRqst()
	{
		BaseRqst rqst = new BaseRqst(protocol.MSG.Heartbeat);
		rqst.send();
	}
}
