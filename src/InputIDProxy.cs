/*
 * Handles the login handshake. onConnectSuccess saves the entered id and sends a LoginRqst once
 * the game server connection is up. onLogin copies the login reply into Model.userVo, red tips and
 * server time, then runs the main-city setup on a fresh login or clears the reconnect flag on a
 * reconnect, and finally flushes the messages NetManager held while offline. InputIDView sets
 * currentName before it connects.
 */
using protocol;
using UnityEngine;

public class InputIDProxy : UIProxy<InputIDView>
{
    public string currentName;

    public InputIDProxy()
    {
    }

    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.Login, new VelvitroEvent(onLogin));
    }

    private void onLogin(GameEventArgs e)
    {
        LoginResponse response = (e.data as Message).response.loginResponse;
        // Logs the reply only when it newly marks the user as a test user; the local flag is not
        // updated until further down.
        if (!Model.userVo.isTestUser && response.isTestUser)
        {
            NetManager.Instance.logMessage("s", e.data as Message);
        }
        Model.serverTime = response.now;
        Model.userVo.isNewUser = response.isNewUser;
        Model.userVo.uid = response.uid;
        Constant.UId = Model.userVo.uid;
        Model.userVo.isTestUser = response.isTestUser;
        Model.userVo.nameSetCount = response.nameSetCount;
        Model.userVo.commonUser = response.commonUser;
        Model.userVo.commonToolGridList = response.commonToolGridList;
        Model.userVo.curHeroId = response.curHeroId;
        Model.userVo.update(response.commonArenaUser);
        Model.userVo.update(response.commonSkinList);
        Model.userVo.update(response.commonHeroList);
        Model.userVo.update(response.commonDecorSkinList);
        Model.userVo.updateFinal(response.commonItemList);
        Model.redTipVo.update(response.commonNoticeList);
        Model.userVo.isNewUser = response.isNewUser;
        // With Model.isFcm set, new users get the rename popup and returning users get the project
        // tip.
        if (Model.isFcm)
        {
            if (Model.userVo.isNewUser)
            {
                Proxy.modifyNameTipProxy.show();
            }
            else
            {
                View.main.showProjectTip();
            }
        } 
        // Full lobby setup runs only on a fresh login; either login then sends the messages held
        // until it (NetManager.trySendMessage).
        if (!Model.isReconnect)
        {
            new MaincityInitCmd("maincity", "maincity", null).execute();
        }
        else
        {
            Model.isReconnect = false;
            Debug.Log(string.Format("重连成功, 重连时间：{0}", Model.reconnectTime));
        }
        NetManager.Instance.sendOfflineTempMessage();
    }

    public void onConnectSuccess()
    {
        // Saved under "ptid" so InputIDView.redrawPtid fills the field with it next time.
        PlayerPrefs.SetString("ptid", Proxy.inputIDProxy.currentName);
        int loginType = 1;
        // When operateModel is not NONE, the login uses type 2 and the channel user name;
        // otherwise it uses type 1 and the text typed in the input field.
        if (Constant.operateModel != (int)OperateEnum.NONE)
        {
            loginType = 2;
            new LoginRqst(Model.serverChannelVo.userName, Model.serverChannelVo.channelInput, Model.serverChannelVo.platformParams, loginType, Model.isReconnect).send();
            
        }
        else
        {
            new LoginRqst(view.inputID.value, Model.serverChannelVo.channelInput, Model.serverChannelVo.platformParams, loginType, Model.isReconnect).send();
        } 

        if (view.gameObject.activeInHierarchy)
        {
            view.onConnectSuccess();
        }
    }
}
