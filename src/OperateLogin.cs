/*
 * Runs the operator-channel login. A login or account-switch callback with a uid triggers a web
 * GET whose JSON reply fills Model and the network parameters. A first login raises OperateLogined
 * so Main loads data; a switch rewrites server info in place and reconnects the game server. Both
 * paths then fetch and log the server list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class OperateLogin : MonoBehaviour
{

    AndroidJavaClass jc;
    AndroidJavaObject jo;
    /// <summary>
    /// Selects the switch branch or the first-login branch in GetLoginParamsFromWeb.
    /// </summary>
    private bool isSwitch = false;

    // Use this for initialization
    void Start()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void onLoginSuccess(string uid)
    {
        isSwitch = false;
        startLogin(uid);
    }

    public void onUserAccountLogout(string uid)
    {
        Application.Quit();
    }

    public void onSwitchUserAccountFinished(string uid)
    {
        isSwitch = true;
        startLogin(uid);
    }

    public void startLogin(string uid)
    {
        // The query text is appended directly to syGameServerWW, so that base must end where a
        // query can begin. channel carries the numeric operateModel.
        StartCoroutine(sendHttpGet(string.Format("{0}openid={1}&channel={2}",
            Constant.syGameServerWW, uid, Constant.operateModel)));
    }

    public IEnumerator sendHttpGet(string _url)
    {
        UnityEngine.Debug.Log(_url);
        WWW getData = new WWW(_url);
        yield return getData;
        // On a request error the reply is only logged; no retry and no login follow.
        if (getData.error != null)
        {
            UnityEngine.Debug.Log(getData.error);
        }
        else
        {
            UnityEngine.Debug.Log(getData.text);
            GetLoginParamsFromWeb(getData.text);
        }
    }

    public void GetLoginParamsFromWeb(string s)
    {
        if (s == null)
        {
            UnityEngine.Debug.Log("登陆数据为空");
            return;
        }
        // loginString is stored before the event is raised, so Main.initUserInfo can parse it
        // after Model.init.
        Model.loginString = s;
        View.netWebManager.netWebPara = JsonUtility.FromJson<NetworkParam>(s);
        Model.isFcm = View.netWebManager.netWebPara.banshu==1;
        UserInfoPlat platPara = View.netWebManager.netWebPara.platformParams;
        LoadUtils.configUrl = View.netWebManager.netWebPara.configurl.ToString();
        // The switch branch writes into Model.serverVo, so Model.init must already have run from
        // an earlier login.
        if (isSwitch)
        {
            NetworkParam netPara = View.netWebManager.netWebPara;
            Model.serverVo.ClearServerInfoVo();
            Model.serverVo.AddServerInfoVo(0, netPara.server.server_id.ToString(), netPara.server.ip, netPara.server.port);

            string paramString = JsonUtility.ToJson(netPara.platformParams);
            Model.serverChannelVo.ChangeServerChannelVo(netPara.platformParams.openid, netPara.channel, paramString);

            Model.cm = netPara.platformParams.cm;

            NetManager.Instance.Close(ServerEnum.game);
            NetManager.Instance.Connect(ServerEnum.game);
        }
        else
        {
            Model.eventManager.dispatchEvent(new GameEventArgs(BaseEvent.OperateLogined, null));
        }
        StartCoroutine(sendServerListGet(Constant.syGetServerWW + "/server_list/?isWebGL=0&channel=" + Constant.Channel));
    }

    public IEnumerator sendServerListGet(string _url)
    {
        UnityEngine.Debug.Log(_url);
        WWW getData = new WWW(_url);
        yield return getData;
        if (getData.error != null)
        {
            UnityEngine.Debug.Log(getData.error);
        }
        else
        {
            UnityEngine.Debug.Log(getData.text);
            getServerListForWin(getData.text);
        }
    }

    public string getServerListForWin(string s)
    {
        // Stores the parsed list on netWebManager.serverParam and logs each entry. The returned
        // string is always empty.
        View.netWebManager.serverParam = JsonUtility.FromJson<ServerParam>(s);
        ServerCell[] serverList = View.netWebManager.serverParam.server_list;
        UnityEngine.Debug.Log("serverparam  last " + View.netWebManager.serverParam.last_server + "  " + serverList.Length);

        for (int i = 0; i < serverList.Length; i++)
        {
            UnityEngine.Debug.Log("server " + i + "   " + serverList[i].name );
        }
        return string.Empty;
    }
}
