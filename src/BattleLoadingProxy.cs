/*
 * Runs the change from loading to battle. Each battle status message refreshes the battle user
 * list first. LOADING shows the loading view if it is hidden. BEGIN either triggers a relogin or
 * stores timing and calls enterBattle. BattleStart updates the user's data. enterBattle2 clears
 * chat and UI proxies, resizes to full screen, tells the host page, and sends the battle start
 * request with the local player's hero and skin.
 */
using UnityEngine;
using protocol;

public class BattleLoadingProxy : UIProxy<BattleLoadingView>
{
    private int duration;
    public long startTime;
    public bool isBattleBegin;
    protected override void init()
    {
        base.init();
        MsgManager.Instance.addEventListener(MSG.BattleStatus, new VelvitroEvent(onBattleStatus));
        MsgManager.Instance.addEventListener(MSG.BattleStart, new VelvitroEvent(onBattleStart));
    }

    private void onBattleStatus(GameEventArgs e)
    {
        Message message = e.data as Message;
        BattleStatusResponse battleStatus = message.response.battleStatusResponse;
        // Users are updated before the switch, so the view shown for LOADING sees the current
        // players.
        Model.battleVo.updateBattleUserVos(battleStatus.userList);
        switch (battleStatus.status)
        {
            case BATTLE_STATUS.LOADING:
                // This check keeps the view from being shown again on repeated LOADING messages.
                if (!view.gameObject.activeInHierarchy)
                {
                    show();
                }
                break;
            case BATTLE_STATUS.BEGIN:
                // If gameStart is already set, BEGIN leads to a relogin and the timing fields stay
                // unchanged.
                if (AppDelegate.gameStart)
                {
                    NetManager.Instance.onBattleRelogin();
                }
                else
                {
                    Debug.Log("BATTLE_STATUS.BEGIN receive ");
                    duration = battleStatus.duration;
                    startTime = battleStatus.startTime;
                    // Duration is also copied to Constant.gameEndTime as well as to the local
                    // field.
                    Constant.gameEndTime = duration;
                    isBattleBegin = true;
                    enterBattle();
                }
                break;
            case BATTLE_STATUS.END:
                break;
        }
    }

    private void onBattleStart(GameEventArgs e)
    {
        Message message = e.data as Message;
        BattleStartResponse response = message.response.battleStartResponse;
        Model.userVo.update(response.commonUpdate);
    }
    
    public void enterBattle()
    {
    }
    public void enterBattle2()
    {
        Debug.Log("enterBattleenterBattleenterBattleenterBattle2 ");
        Proxy.chatProxy.clearChatList(CHAT_Type.WORLD);
        BaseUIProxy.clear();
        View.ui.changeRatio(ScreenManager.fullWidth, ScreenManager.fullHeight);
        ScreenManager.resetFullscreen();
        // Application.ExternalCall calls a JavaScript function on the web page hosting the player.
        Application.ExternalCall("enterBattle", 1);
        // The local player's entry supplies the hero and skin ids for the request.
        BattleUserVo battleUserVo = Model.battleVo.getBattleUserVo(Constant.UId);
        new BattleStartRqst(Model.battleVo.battleId, Proxy.friendTipProxy.isBattleWithFriend(),battleUserVo.battleData.heroId,battleUserVo.battleData.skinId).send();
        BattleUIController.Instance.setShowLayer();
        Debug.Log("AppDelegate.startBattleTime" + AppDelegate.startBattleTime + "this.time" + startTime + "frame" + AppDelegate.curFrame);
    }
}
