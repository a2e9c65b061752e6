/*
 * Takes login parameters as JSON, either passed in by the web page or fetched over HTTP on
 * Windows, and turns them into game state. GetLoginParamsFromWeb is the common sink: it stores the
 * raw string and the parsed NetworkParam, sets Model and LoadUtils values, attaches
 * PreventAddiction when needed and starts a load-stat request. On Windows, GetLoginParamsFromWin
 * builds a request URL from the command-line arguments, and SendHttpGet passes the response body
 * to that same sink. Server list responses go through SendServerListGet into GetServerListForWin,
 * which only parses and logs them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NetWebManager : MonoBehaviour
{
    public NetworkParam netWebPara;
    public ServerParam serverParam;
    // Use this for initialization
    void Start()
    {

    }

    public void ad()
    {
        // Runs the web login path with a fixed JSON payload instead of waiting for the page to
        // send one.
        this.GetLoginParamsFromWeb("{\"channel\":1, \"configurl\":\"http://192.168.62.208/config/1/\", \"ip\":\"192.168.62.208\",\"platformParams\":{\"cm\":\"1\",\"flag\":\"YOUR_LOGIN_FLAG\",\"serverid\":\"999\",\"site\":\"\",\"time\":\"1516254765\",\"username\":\"10000001\",\"account\":\"testuser01\"},\"port\":7501}");
    }

    public void GetConfigUrlFromWeb(string configUrl)
    {

    }

    public bool CheckVersion()
    {
        return true;
    }

    //网页获取登录参数
    public void GetLoginParamsFromWeb(string s)
    {
        
        // A null payload is logged and ignored, leaving Model and netWebPara unchanged.
        if (s == null)
        {
            Debug.Log("json数据为空");
            return;
        }

        Model.loginString = s;

        netWebPara = JsonUtility.FromJson<NetworkParam>(s);

        // Only a banshu value of 1 sets isFcm and so adds the component below.
        Model.isFcm = (netWebPara.banshu == 1);
        // The page sends the parameters after Main's Awake: the anti-addiction timer starts here.
        if (Model.isFcm)
        {
            gameObject.AddComponent<PreventAddiction>();
        }
        LoadUtils.configUrl = netWebPara.configurl.ToString();

       
        int isWebGL = 1;
        // username must be a decimal integer within long range; otherwise long.Parse throws and
        // the stat request below is not started.
        Model.ptid = long.Parse(netWebPara.platformParams.username);
        StartCoroutine(sendLogUrl(netWebPara.platformParams.username, isWebGL));
    }

    //win端获取登录参数
    public string GetLoginParamsFromWin()
    {

        string[] arg = System.Environment.GetCommandLineArgs();

        string _webCmdUrl = string.Empty;

        _webCmdUrl = Constant.wdGameServerNW;

        // Element 0 is the executable path, so only the later arguments are joined: for
        // ["game.exe", "a=1", "b=2"] the suffix is "a=1 b=2".
        StartCoroutine(SendHttpGet(_webCmdUrl + string.Join(" ", arg, 1, arg.Length - 1).Trim()));

        // Returns at once; the parameters are applied later, when the coroutine's request
        // completes.
        return string.Empty;
    }

    //win获取服务器列表
    public string GetServerListForWin(string s)
    {
        serverParam = JsonUtility.FromJson<ServerParam>(s);
        Debug.Log("serverparam  last " + serverParam.last_server + "  " + serverParam.server_list.Length);
        for (int i = 0; i < serverParam.server_list.Length; i++)
        {
            Debug.Log("server " + i + "   " + serverParam.server_list[i].name);
        }

        return string.Empty;
    }

    private IEnumerator sendLogUrl(string ptid, int isWebgl)
    {
        string logUrl = string.Empty;
        logUrl = Constant.logUrlNW;

        // For logUrl "L", ptid "42" and isWebgl 1 this gives "L/stat/?key=load&ptid=42&isWebGL=1";
        // the response is never read.
        string url = string.Format("{0}/stat/?key=load&ptid={1}&isWebGL={2}", logUrl, ptid, isWebgl);

		Debug.Log (string.Format ("send log url: {0}", url));

        WWW www = new WWW (url);//创建http request
		yield return www;
    }

    public IEnumerator SendHttpGet(string _url)
    {
        Debug.Log(_url);

        WWW getData = new WWW(_url);

        yield return getData;
        // On a request error the message is only logged and no login parameters are applied.
        if (getData.error != null)
        {
            Debug.Log(getData.error);
        }
        else
        {
            Debug.Log(getData.text);

            GetLoginParamsFromWeb(getData.text);
        }



    }

    public IEnumerator SendServerListGet(string _url)
    {
        Debug.Log(_url);
        
        WWW getData = new WWW(_url);

        yield return getData;
        if (getData.error != null)
        {
            Debug.Log(getData.error);
        }
        else
        {
            Debug.Log(getData.text);

            GetServerListForWin(getData.text);
        }



    }

    
}
