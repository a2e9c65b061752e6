/*
 * Runs the login screen, where the user picks a server and enters an id. The sure and reconnect
 * buttons close and reopen the game connection, and InputIDProxy.onConnectSuccess takes over once
 * it connects. show restores the saved server index and id from PlayerPrefs; when a channel user
 * name exists, it takes the place of the typed id and the input field is hidden.
 */
using System;
using UnityEngine;

public class InputIDView : ModuleBaseView
{
    public ServerPanel serverPanel;
    /// <summary>
    /// Static, so it is shared by all instances; Awake resets it to 0. For example, six reconnect
    /// clicks each try again, and the seventh shows the error and stops.
    /// </summary>
    private static int maxConnect = 0;

    public GameObject btnSure;
    public GameObject btnServer;
    public GameObject btnConnect;
    public UILabel labServer;
    public UIInput inputID;
    public UILabel labTip;

    // 运营商登录
    public int channelInput = 0;

    public string platformParams;

    private void Awake()
    {
        Utils.addUIItemComponent(this, new string[] { "serverPanel" });
        Utils.setUiItemWithSameName(this, new string[] { "inputID" }, "input");
        Utils.setUiItemWithSameName(this, new string[] { "btnSure", "labTip", "btnConnect" });
        Utils.setUiItemWithSameName(this, new string[] { "labServer", "btnServer" }, "selectServer");
        UIEventListener.Get(btnSure).onClick = onClickSure;
        UIEventListener.Get(btnServer).onClick = onClickServer;
        UIEventListener.Get(btnConnect).onClick = onClickReconnect;
        maxConnect = 0;
        btnConnect.SetActive(false);
    }

    private void onClickReconnect(GameObject go)
    {
        if (maxConnect >= 6)
        {
            showTip("多次无法连接服务器，请联系开发人员");
            return;
        }
        showTip("再次在连接服务器...");
        // Closing first means every attempt starts a fresh connection.
        NetManager.Instance.Close(ServerEnum.game);
        NetManager.Instance.Connect(ServerEnum.game);
        maxConnect++;
    }

    private void onClickServer(GameObject go)
    {
        serverPanel.show();
    }

    private void onClickSure(GameObject go)
    {
        // Stored before connecting so that onConnectSuccess can save it to PlayerPrefs.
        Proxy.inputIDProxy.currentName = inputID.value;
        showTip("正在连接服务器...");
        NetManager.Instance.Close(ServerEnum.game);
        NetManager.Instance.Connect(ServerEnum.game);
    }

    public override void show()
    {
        base.show();
        // PlayerPrefs.GetInt returns 0 when the key is missing, so the first run selects server
        // index 0.
        Model.serverVo.currentIndex = PlayerPrefs.GetInt("serverIndex");
        Model.serverVo.updateServer();
        serverPanel.hide();

        labTip.text = string.Empty;
        // redraw runs before the channel-name check, so a channel user name replaces the saved id.
        redraw();
        if (Model.serverChannelVo.userName != null)
        {
            inputID.value = Model.serverChannelVo.userName;
            inputID.gameObject.SetActive(false);
            Debug.Log("执行成功");
        }
        else
        {
            Debug.Log("执行失败");
        }
    }

    public override void hide()
    {
        base.hide();
    }

    public void showTip(string tip)
    {
        labTip.text = tip;
    }

    public void updateServer()
    {
        serverPanel.hide();
        redrawServer();
    }

    public void onConnectSuccess()
    {
        showTip("正在登陆....");
    }

    public void redraw()
    {
        redrawPtid();
        redrawServer();
    }

    private void redrawPtid()
    {
        string ptid = PlayerPrefs.GetString("ptid");
        if (string.IsNullOrEmpty(ptid))
        {
            // With no saved id, a random number from 0 to 9999 is used, since the int Range
            // excludes its upper bound.
            ptid = UnityEngine.Random.Range(0, 10000).ToString();
        }
        inputID.value = ptid;
    }

    private void redrawServer()
    {
        // The label shows the name of the server at currentIndex, which show and the server panel
        // set.
        ServerInfoVo serverInfoVo = Model.serverVo.getServerInfoVo(Model.serverVo.currentIndex);
        labServer.text = serverInfoVo.serverName;
    }
}
